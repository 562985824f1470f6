using System.Text;

namespace VELMERIX.Common
{
  public static class DialogFileFilterHelper
  {
    /// <summary>
    /// The Filter text of a file dialog from title and pattern pairs: "Images (*.jpg;*.png)|*.jpg;*.png|...".
    /// </summary>
    public static string CreateFilter(params string[] titlesAndPatterns)
    {
      var filter = new StringBuilder();
      for (int i = 0; i < titlesAndPatterns.Length; i += 2)
      {
        if (filter.Length > 0)
        {
          filter.Append('|');
        }

        filter.AppendFormat("{0} ({1})|{1}", titlesAndPatterns[i], titlesAndPatterns[i + 1]);
      }

      return filter.ToString();
    }
  }
}
