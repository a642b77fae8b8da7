/*
 * Orders ListView rows by the integer value of one column, for use as a ListView item sorter. Call
 * SetAorD before sorting to pick the direction.
 */
namespace IRC_PLUS
{
    using System.Windows.Forms;

    public class SorterClass : System.Collections.IComparer
    {
        private int _colNum = 0;
        /// <summary>
        /// Both results stay 0 until SetAorD runs, so every pair compares equal.
        /// </summary>
        private int lessThanResult;
        private int greaterThanResult;

        public SorterClass(int colNum)
        {
            this._colNum = colNum;
        }

        /// <summary>
        /// Mode 0 sorts descending: for "3" versus "10", 3 &lt; 10 returns 1, so "10" goes first.
        /// Any other mode sorts ascending.
        /// </summary>
        public void SetAorD(byte Mode)
        {
            if (Mode == 0)
            {
                this.lessThanResult = 1;
                this.greaterThanResult = -1;
                return;
            }
            this.lessThanResult = -1;
            this.greaterThanResult = 1;
        }

        public int Compare(object x, object y)
        {
            try
            {
                ListViewItem item = (ListViewItem) x;
                ListViewItem item2 = (ListViewItem) y;
                // Numeric parsing puts "9" before "10" when ascending, which a text sort would
                // not.
                if (int.Parse(item.SubItems[this._colNum].Text) < int.Parse(item2.SubItems[this._colNum].Text))
                {
                    return this.lessThanResult;
                }
                if (int.Parse(item.SubItems[this._colNum].Text) > int.Parse(item2.SubItems[this._colNum].Text))
                {
                    return this.greaterThanResult;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }
    }
}
