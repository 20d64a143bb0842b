/*
 * Tests for TaskTreeView and DecimalConverter that build small node trees in an off-screen view,
 * render rows to bitmaps and check single pixels measured from the task box corner. A subclass
 * exposes the protected completion tally and node drawing. Create sizes and realizes the control
 * before any test reads node bounds, and BoxCorner and AssertPixel locate and compare pixels. One
 * test instead shows the whole TestForm and captures it with DrawToBitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace FenneRa.Tests
{
    // Exposes the protected members of TaskTreeView.
    class OpenTaskTreeView : TaskTreeView
    {
        /// <summary>
        /// Forwards to the protected tally so tests can sum completed and outstanding jobs under
        /// any node.
        /// </summary>
        public void Gather(TreeNode node, ref int complete, ref int incomplete)
        {
            GatherCompletion(node, ref complete, ref incomplete);
        }

        /// <summary>
        /// Paints a single node onto a white bitmap the size of the view by calling the OnDrawNode
        /// override directly, so no window has to be shown.
        /// </summary>
        public Bitmap Draw(TreeNode node)
        {
            var bitmap = new Bitmap(Width, Height);
            using (var graphics = Graphics.FromImage(bitmap)) {
                graphics.Clear(Color.White);
                OnDrawNode(new DrawTreeNodeEventArgs(graphics, node, node.Bounds, 0));
            }
            return bitmap;
        }
    }

    public class TaskTreeViewTests
    {
        /// <summary>
        /// Has one decimal and one double property so the converter can be tried on both types.
        /// </summary>
        class Values
        {
            public decimal Price { get; set; }
            public double Ratio { get; set; }
        }

        static OpenTaskTreeView Create(TreeNode node)
        {
            var view = new OpenTaskTreeView { Size = new Size(121, 97) };
            view.Nodes.Add(node);
            // Creating the handle gives the nodes real bounds, which BoxCorner reads.
            view.CreateControl();
            return view;
        }

        /// <summary>
        /// Top-left of the task box at the right end of the node's row, inset by the padding; it
        /// sits 17 pixels further left when the view is scrollable.
        /// </summary>
        static Point BoxCorner(TaskTreeView view, TreeNode node)
        {
            return new Point(view.Width - view.TaskRectWidth + view.TaskRectPadding - (view.Scrollable ? 17 : 0),
                node.Bounds.Top + view.TaskRectPadding);
        }

        static void AssertPixel(Color color, Bitmap bitmap, Point corner, int dx, int dy)
        {
            // Compares ARGB values because Color equality also compares how the color was named.
            Assert.Equal(color.ToArgb(), bitmap.GetPixel(corner.X + dx, corner.Y + dy).ToArgb());
        }

        [Fact]
        public void StartShowsTestFormWithNode0Box()
        {
            using (var form = new TestForm()) {
                form.Show();
                Application.DoEvents();
                var view = (TaskTreeView)form.Controls["taskTreeView1"];
                Assert.Equal("Node0", view.Nodes[0].Text);
                var bitmap = new Bitmap(view.Width, view.Height);
                view.DrawToBitmap(bitmap, new Rectangle(Point.Empty, view.Size));
                // Offset (0, 2) lands on the box's left border.
                AssertPixel(view.TaskGroupBorderColor, bitmap, BoxCorner(view, view.Nodes[0]), 0, 2);
            }
        }

        [Theory]
        [InlineData(2, 2)]
        [InlineData(-1, 0)]
        [InlineData(9, 5)]
        public void TaskRowFillsFirstCompletionSegments(int completion, int filled)
        {
            // Completion is expected to clamp: -1 fills no segment and 9 fills all five.
            var task = new PropTaskTreeNode("Task") { Completion = completion };
            using (var view = Create(task)) {
                var bitmap = view.Draw(task);
                var corner = BoxCorner(view, task);
                // One segment's width is the box minus padding on both sides and 5 more pixels,
                // split into JobsPerTask parts; segment i is sampled at (3 + i * step, 3).
                var step = (view.TaskRectWidth - 2 * view.TaskRectPadding - 5) / view.JobsPerTask;
                for (var i = 0; i < view.JobsPerTask; i++)
                    AssertPixel(i < filled ? view.JobFillCompleteColor : view.JobFillIncompleteColor,
                        bitmap, corner, 3 + i * step, 3);
            }
        }

        [Fact]
        public void GatherCompletionClampsAndDescendsOnlyPlainNodes()
        {
            // With five jobs per task the expected totals are A 3/2, B clamped to 5/0, C clamped
            // to 0/5 and D 1/4, giving 9 and 11; the child under task D is not counted.
            var group = new TreeNode("Group");
            group.Nodes.Add(new PropTaskTreeNode("A") { Completion = 3 });
            var plain = group.Nodes.Add("Plain");
            plain.Nodes.Add(new PropTaskTreeNode("B") { Completion = 7 });
            plain.Nodes.Add(new PropTaskTreeNode("C") { Completion = -2 });
            var task = new PropTaskTreeNode("D") { Completion = 1 };
            task.Nodes.Add(new PropTaskTreeNode("Below a task") { Completion = 5 });
            group.Nodes.Add(task);
            using (var view = Create(group)) {
                int complete = 0, incomplete = 0;
                view.Gather(group, ref complete, ref incomplete);
                Assert.Equal(9, complete);
                Assert.Equal(11, incomplete);
            }
        }

        [Theory]
        [InlineData(2, 52)]
        [InlineData(0, 0)]
        public void GroupRowFillsShareOfJobsDone(int tasks, int fill)
        {
            var group = new TreeNode("Group");
            for (var i = 0; i < tasks; i++)
                group.Nodes.Add(new PropTaskTreeNode("Task") { Completion = 3 + 4 * i });
            using (var view = Create(group)) {
                var bitmap = view.Draw(group);
                var corner = BoxCorner(view, group);
                AssertPixel(view.TaskGroupBorderColor, bitmap, corner, 0, 2);
                // With no tasks only the white pixel two past the border is checked.
                if (fill > 0)
                    AssertPixel(view.TaskGroupFillColor, bitmap, corner, fill, 2);
                AssertPixel(Color.White, bitmap, corner, fill + 2, 2);
            }
        }

        [Fact]
        public void ResizeDrawsBoxAtNewRightEdge()
        {
            var group = new TreeNode("Group");
            using (var view = Create(group)) {
                view.Width = 200;
                var bitmap = view.Draw(group);
                var corner = BoxCorner(view, group);
                AssertPixel(view.TaskGroupBorderColor, bitmap, corner, 0, 2);
                // The pixel just left of the new corner must stay white, so the box moved with the
                // new width.
                AssertPixel(Color.White, bitmap, corner, -1, 2);
            }
        }

        [Fact]
        public void DecimalConverterReadsDecimalsOnly()
        {
            // Convert reads the named property and returns it as a float; a double property raises
            // InvalidCastException.
            Assert.Equal(2.5f, DecimalConverter.Convert(new Values { Price = 2.5m }, "Price"));
            Assert.Throws<InvalidCastException>(() => DecimalConverter.Convert(new Values { Ratio = 2.5 }, "Ratio"));
        }
    }
}
