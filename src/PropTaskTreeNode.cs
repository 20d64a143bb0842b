/*
 * Tree node that carries a job completion count for one leaf task.
 */
using System.Windows.Forms;

namespace FenneRa
{
    public class PropTaskTreeNode : TreeNode
    {
        public int Completion;

        public PropTaskTreeNode() : base() { }
        public PropTaskTreeNode(string s) : base(s) { }
    }
}
