/*
 * Holds an image resource id and a text; the constructor fills both, and both stay writable.
 */
using Android.Content;

namespace ElvaDex
{
  public class RedemptionModel
  {
    public int ImageResId { set; get; }
    public string Text;

    public RedemptionModel(int imageResId, string text)
    {
      ImageResId = imageResId;
      Text = text;
    }
  }
}
