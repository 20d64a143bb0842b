/*
 * Owner-draws each node's text, then a bar near the control's right edge. Nodes of the
 * completion-count type get JobsPerTask segments, where the first Completion segments use the
 * complete color. Any other node gets a bar filled in proportion to the completed jobs summed over
 * its descendant leaves. GatherCompletion walks the subtree recursively, stopping at each
 * completion node and clamping its count to 0..JobsPerTask. Resizing invalidates the control so
 * the bars follow the new width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenneRa
{
    /// <summary>
    /// TreeView specialized for displaying "Tasks", where each task has a number of "Jobs" which
    /// are counts out of a total.
    /// 
    /// The idea is that jobs cannot be represented directly in the tree, because the information differs
    /// greatly between them, eg. day 1: score 10%, day 2: 22%, day 3: 34%.
    /// 
    /// https://msdn.microsoft.com/en-us/library/system.windows.forms.treeview.aspx
    /// </summary>
    public class TaskTreeView : TreeView
    {
        public int TaskRectWidth = 75;
        public int TaskRectPadding = 2;
        public Color TaskGroupBorderColor = Color.Gray;
        public Color TaskGroupFillColor = Color.Blue;
        public Color JobFillCompleteColor = Color.Green;
        public Color JobFillIncompleteColor = Color.Gray;
        public int JobsPerTask = 5;

        public TaskTreeView()
            : base()
        {
            // OwnerDrawText sends every node's label through OnDrawNode, where both the text and
            // the bar are painted.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        /// <summary>
        /// Completion nodes are counted but not descended into, and other nodes are recursed. For
        /// example, with JobsPerTask 5, counts of 7 and -1 add 5 complete and 0 complete, so the
        /// totals are 5 complete and 5 incomplete.
        /// </summary>
        protected void GatherCompletion(TreeNode treeNode, 
            ref int totalComplete, ref int totalIncomplete) 
        {
            foreach( TreeNode child in treeNode.Nodes ) {
                var type = child.GetType();
                if (type == typeof(PropTaskTreeNode) ||
                    type.IsSubclassOf(typeof(PropTaskTreeNode))) {
                    var task = (PropTaskTreeNode)child;
                    var complete = task.Completion;
                    complete = Math.Max(complete, 0);
                    complete = Math.Min(complete, JobsPerTask);
                    totalComplete += complete;
                    totalIncomplete += (JobsPerTask - complete);
                } else {
                    GatherCompletion(child, ref totalComplete, ref totalIncomplete);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Bars are placed relative to the control width, so a resize repaints every node
            // rather than only the newly exposed area.
            this.Invalidate();
            base.OnResize(e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);

            var node = e.Node;
            // A ForeColor whose ARGB value is 0 is treated as unset and falls back to the
            // control's own color.
            var foreColor = node.ForeColor.ToArgb() == 0 ? this.ForeColor : node.ForeColor;
            using (Brush foreBrush = new SolidBrush(foreColor)) {
                Font nodeFont = node.NodeFont == null ? this.Font : node.NodeFont;
                e.Graphics.DrawString(e.Node.Text, nodeFont, foreBrush,
                    e.Bounds.X, e.Bounds.Y);
            }

            var type = node.GetType();

            const int widthPadding = 5;
            var nodeBounds = node.Bounds;
            // With the defaults (width 75, padding 2, widthPadding 5), the bar starts 73 pixels
            // left of the right edge, is 66 wide, and is 4 pixels shorter than the node.
            var taskBounds = new Rectangle(
                this.Width - TaskRectWidth + TaskRectPadding, // Right side
                nodeBounds.Top + TaskRectPadding,             // Top
                TaskRectWidth - 2 * TaskRectPadding - widthPadding, // Width
                nodeBounds.Height - 2 * TaskRectPadding       // Height
            );
            // Shifts the bar 17 pixels left whenever Scrollable is set, leaving room for a
            // vertical scrollbar.
            if (Scrollable)
                taskBounds.Offset(-17, 0);
            using (var borderPen = new Pen(TaskGroupBorderColor))
                e.Graphics.DrawRectangle(borderPen, taskBounds);

            if (type == typeof(PropTaskTreeNode) || type.IsSubclassOf(typeof(PropTaskTreeNode))) {
                // Leaf task, so draw the segments
                var task = (PropTaskTreeNode)node;

                // For a 66-pixel bar and 5 jobs, each segment is 11 wide and steps 13, so the
                // segments cover offsets 2 through 64.
                var segmentWidth = taskBounds.Width / JobsPerTask - 2;
                Rectangle segmentBounds = new Rectangle(
                    taskBounds.Left + 2,
                    taskBounds.Top + 2,
                    segmentWidth,
                    taskBounds.Height - 3
                );
                var segmentStep = segmentWidth + 2;

                // Completion is not clamped here: a negative value fills no segments, and a value
                // above JobsPerTask fills them all.
                var completeJobsLeft = task.Completion;
                for (var i = 0; i < JobsPerTask; i++) {
                    if (completeJobsLeft > 0) {
                        using (var completeBrush = new SolidBrush(JobFillCompleteColor))
                            e.Graphics.FillRectangle(completeBrush, segmentBounds);
                    } else {
                        using (var incompleteBrush = new SolidBrush(JobFillIncompleteColor))
                            e.Graphics.FillRectangle(incompleteBrush, segmentBounds);
                    }
                    segmentBounds.Offset(segmentStep, 0);
                    completeJobsLeft--;
                }
            } else {
                // Task group, so draw a partial bar
                int totalComplete = 0, totalIncomplete = 0;
                // The fill width is the completed fraction of the inner width. For example, 3 of
                // 10 jobs over a 66-pixel bar fills (int)(0.3*65) = 19 pixels, and a group with no
                // jobs gets no fill.
                GatherCompletion(node, ref totalComplete, ref totalIncomplete);
                var total = totalComplete + totalIncomplete;
                float percentComplete;
                if (total > 0)
                    percentComplete = (float)totalComplete / total;
                else
                    percentComplete = 0.0f;

                var fillBoundsWidth = (int)(percentComplete * (taskBounds.Width - 1));
                var fillBounds = new Rectangle(
                    taskBounds.Left + 1, taskBounds.Top + 1,
                    fillBoundsWidth, taskBounds.Height - 1
                );
                using (var fillBrush = new SolidBrush(TaskGroupFillColor))
                    e.Graphics.FillRectangle(fillBrush, fillBounds);
            }
        }
    }
}
