/*
 * Orders ListView items by the text of one subitem column, either as strings or as decimals, with
 * Descending swapping the two items before they are compared.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace CaldaTec.Forms.ListView
{
  public class ListViewItemComparer : IComparer
  {
    private int _column;
    private bool _numeric;
    private bool _descending;

    public int Compare(object x, object y)
    {
      ListViewItem itemX;
      ListViewItem itemY;
      // Swapping x and y reverses the sign of every result, so no separate negation is needed.
      if (Descending)
      {
        itemX = (ListViewItem)y;
        itemY = (ListViewItem)x;
      }
      else
      {
        itemX = (ListViewItem)x;
        itemY = (ListViewItem)y;
      }

      if (Numeric)
      {
        decimal X;
        // Text that fails to parse becomes 0, so "abc" ties with "0" and sorts after "-1".
        decimal.TryParse(itemX.SubItems[Column].Text, out X);
        decimal Y;
        decimal.TryParse(itemY.SubItems[Column].Text, out Y);
        return decimal.Compare(X, Y);
      }

      return string.Compare(itemX.SubItems[Column].Text, itemY.SubItems[Column].Text);
    }

    public int Column
    {
      get { return _column; }
      set { _column = value; }
    }

    public bool Numeric
    {
      get { return _numeric; }
      set { _numeric = value; }
    }

    public bool Descending
    {
      get { return _descending; }
      set { _descending = value; }
    }

    public ListViewItemComparer(int columnIndex)
    {
      Column = columnIndex;
    }

  }
}
