/*
 * Sorts tree nodes whose Tag is an ExchangeBulletin by its Id and places them ahead of all other
 * nodes, which sort among themselves by tooltip text; arguments that are not TreeNodes compare
 * equal.
 */
using System.Collections;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls {
    public class TreeViewCompare : IComparer {
        public int Compare(object x, object y) {
            TreeNode n1 = x as TreeNode;
            TreeNode n2 = y as TreeNode;
            if (n1 == null || n2 == null)
                return 0;
            ExchangeBulletin b1 = n1.Tag as ExchangeBulletin;
            ExchangeBulletin b2 = n2.Tag as ExchangeBulletin;
            if (b1 == null && b2 == null)
                return n1.ToolTipText.CompareTo(n2.ToolTipText);
            if (b1 != null && b2 != null)
                return b1.Id.CompareTo(b2.Id);
            if (b1 != null)
                return -1;
            return 1;
        }
    }
}
