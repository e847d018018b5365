/*
 * A category with its image resource and whether it is selected.
 */
using Enums;

namespace ElvaDex
{
    public class CategoryModel
    {
        public Enums.CategoryType Category { get; set; }

        public int ImageResId { get; set; }

        public bool IsSelected { get; set; }
    }
}
