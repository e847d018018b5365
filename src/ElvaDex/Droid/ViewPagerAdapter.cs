/*
 * Keeps an ordered list of pages and serves them to FragmentPagerAdapter by position. Add, Insert
 * and Clear change the list, and the pager only sees those changes after NotifyDataSetChanged is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V4.View;

namespace ElvaDex.Droid
{
    public class ViewPagerAdapter<T> : FragmentPagerAdapter
    {
        private List<T> fragmentList = new List<T>();

        public ViewPagerAdapter(FragmentManager fm)
            : base(fm)
        {
        }
        
        public T this[int position]
        {
            get { return this.fragmentList[position]; }
        }
        
        public override int Count
        {
            get
            {
                if (this.fragmentList == null) {
                    return 0;
                }

                return this.fragmentList.Count;
            }
        }

        public override Fragment GetItem(int position)
        {
            // A position at or past Count returns null instead of throwing.
            if (position < this.Count)
                return this.fragmentList[position] as Fragment;
            return null;
        }

        public void Add(T page)
        {
            this.fragmentList.Add(page);
        }

        public void Insert(int index, T page)
        {
            this.fragmentList.Insert(index, page);
        }

        public void Clear()
        {
            this.fragmentList.Clear();
        }
    }
}
