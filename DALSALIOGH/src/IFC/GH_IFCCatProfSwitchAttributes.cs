/*
 * Draws a catalogue profile parameter on the Grasshopper canvas as two capsules side by side. The
 * left capsule holds the owner's nickname. The right capsule is 130 units wide, carries the output
 * grip, and shows the profile name of the wrapped IfcProfileDef. Layout sets the overall bounds,
 * PrepareForRender builds each capsule once from those bounds, and Render draws them. ExpireLayout
 * disposes both capsules so the next render rebuilds them to match new bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    public class GH_IFCCatProfSwitchAttributes : GH_Attributes<GH_IFCCatalogueProfile>
    {
        private const float w = 130f;

        protected GH_Capsule mObjectCapsule;

        protected GH_Capsule mSwithCapsule;        

        public GH_IFCCatProfSwitchAttributes(GH_IFCCatalogueProfile owner)
          : base(owner)
        {
            PerformLayout();
        }

        public override void ExpireLayout()
        {
            base.ExpireLayout();
            if (mObjectCapsule != null)
            {
                mObjectCapsule.Dispose();
                mObjectCapsule = null;
            }
            if (mSwithCapsule != null)
            {
                mSwithCapsule.Dispose();
                mSwithCapsule = null;
            }
        }

        protected override void Layout()
        {
            // Width is the nickname width plus 10 padding, at least 20, plus 130 for the right
            // capsule; height is fixed at 20. For example, a 50-wide nickname gives 60 + 130 =
            // 190.
            Size size = GH_FontServer.MeasureString(Owner.NickName, GH_FontServer.Standard);
            Bounds =
                new RectangleF(Pivot.X, Pivot.Y, Math.Max(20f, (size.Width + 10f)) + 130f, 20f);

        }

        protected override void PrepareForRender(GH_Canvas iCanvas)
        {
            // The capsules are built here only while null, and ExpireLayout nulls them. The text
            // capsule takes the bounds minus the right 130, so 190 becomes 60.
            if (mObjectCapsule == null)
            {
                RectangleF bounds =
                  Bounds;
                float num = bounds.Width - 130f;
                bounds.Width = num;
                mObjectCapsule = GH_Capsule.CreateTextCapsule(bounds, bounds, GH_Palette.Hidden, Owner.NickName);
            }
            if (mSwithCapsule == null)
            {
                RectangleF rectangleF = Bounds;
                // The right capsule starts 130 left of the right edge, so the two capsules tile
                // the bounds without overlapping.
                rectangleF.X = rectangleF.Right - 130f;
                rectangleF.Width = 130f;
                mSwithCapsule = GH_Capsule.CreateCapsule(rectangleF, GH_Palette.Normal);
                mSwithCapsule.AddOutputGrip(OutputGrip.Y);
            }
        }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel == GH_CanvasChannel.Objects)
            {
                RectangleF bounds =
                  Bounds;
                // Nothing is drawn when the bounds, widened by a 10-unit margin, are off screen.
                if (canvas.Viewport.IsVisible(ref bounds, 10f))
                {
                    mObjectCapsule.Render(canvas.Graphics, Selected, Owner.Locked, true);
                    mSwithCapsule.Render(canvas.Graphics, Selected, Owner.Locked, false);

                    // The profile name is drawn only above zoom 0.4. It sits 4 right and 3 down
                    // inside the right capsule's box.
                    if (canvas.Viewport.Zoom > 0.4)
                    {
                        var r = mSwithCapsule.Box;
                        // When there is no inner object, the capsules are already drawn and only
                        // the name text is skipped.
                        if (Owner.innerObj == null) return;
                        var p = (Owner.innerObj.Value as IfcProfileDef);
                        canvas.Graphics.DrawString(p.ProfileName, GH_FontServer.Standard, Brushes.Black, r.X + 4, r.Y + 3);
                    }
                }
            }
        }

        public override GH_ObjectResponse RespondToKeyUp(GH_Canvas sender, KeyEventArgs e)
        {
            return base.RespondToKeyUp(sender, e);
        }

        public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            // A left double-click rebuilds the capsules for the current nickname and recomputes
            // the owner right away. Other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                this.ExpireLayout();
                Owner.ExpireSolution(true);
                return GH_ObjectResponse.Handled;
            }
            return GH_ObjectResponse.Ignore;
        }

        public override bool HasInputGrip
        {
            get
            {
                // The object only supplies data, so it shows no input grip.
                return false;
            }
        }

        public override bool TooltipEnabled
        {
            get
            {
                return false;
            }
        }
    }
}
