using System;
using System.Collections;
using System.Windows.Forms;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Orders the circuit list by the items' text, such as "3-2" or "TM-A".
    /// </summary>
    class CircuitListSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return String.Compare(((ListViewItem)x).Text, ((ListViewItem)y).Text);
        }
    }
}
