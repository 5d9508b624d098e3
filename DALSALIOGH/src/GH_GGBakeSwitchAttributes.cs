/*
 * Draws a two-part canvas box for a bake component: a text area showing the nickname, and a fixed
 * 40 px switch area carrying an icon and the output grip; a left double-click bakes. Layout sets
 * the bounds, PrepareForRender builds the capsules lazily from them, and Render draws them.
 * ExpireLayout disposes the capsules so the next render rebuilds them from fresh bounds.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

using Rhino;
using Rhino.DocObjects;
using Rhino.PlugIns;
using Rhino.Geometry;
using Rhino.Display;
using Rhino.Runtime;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using GH_IO.Serialization;

using DALSALIO;
using DALSALIO.Properties;
using DALSALIO.IFC;
using DALSALIO.GH;


namespace DALSALIO.GH
{
    public class GH_GGBakeSwitchAttributes : GH_Attributes<GH_GGBakeStructure>
    {
        #region private 


        /// <summary>
        /// Width of the switch area; Layout adds it to the name width, and PrepareForRender cuts it
        /// off the right side of the bounds.
        /// </summary>
        private const int SwitchWidth = 40;
        #endregion

        #region public 

        /// <summary>
        /// representing the reserved area for setting the name
        /// </summary>
        protected GH_Capsule mNameCapsule;
        protected GH_Capsule mSwitchCapsule;

        /// <summary>
        /// No input grip is offered, so nothing can be wired into the component from its left side.
        /// </summary>
        public override bool HasInputGrip
        {
            get
            {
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

        #endregion

        #region ctor

        public GH_GGBakeSwitchAttributes(GH_GGBakeStructure owner) : base(owner)
        {
            PerformLayout();
        }


        #endregion

        #region overrides


        /// <summary>
        /// Invalidates the layout of this object. 
        /// Forcind it to expire.
        /// </summary>
        public override void ExpireLayout()
        {
            base.ExpireLayout();
            // Capsules hold drawing resources, so they are disposed and then nulled; a null
            // capsule is what tells PrepareForRender to rebuild it.
            if (this.mNameCapsule != null)
            {
                this.mNameCapsule.Dispose();
            }
            this.mNameCapsule = null;
            if (this.mSwitchCapsule != null)
            {
                this.mSwitchCapsule.Dispose();
            }
            this.mSwitchCapsule = null;
        }

        /// <summary>
        /// Sets <see cref="GH_Attributes{T}.Bounds"/>
        /// </summary>
        protected override void Layout()
        {
            SizeF sizeF = GH_FontServer.MeasureString(base.Owner.NickName, GH_FontServer.Standard);
            // The name area is at least 20 px wide. For example, a nickname measuring 50 px gives
            // 60 + 40 = 100 px of total width; the height is always 20 px.
            float nameWidth = Math.Max(20f, sizeF.Width + 10f);
            this.Bounds = new RectangleF(this.Pivot.X, this.Pivot.Y, nameWidth + SwitchWidth, 20f);
        }

        public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            // Only the left button bakes; other buttons return Ignore so the canvas handles them.
            if (e.Button != MouseButtons.Left)
            {
                return GH_ObjectResponse.Ignore;
            }
            // bake may show a modal dialog; afterwards the layout and the owner's solution are
            // expired so the box and the outputs refresh.
            base.Owner.bake();
            this.ExpireLayout();
            base.Owner.ExpireSolution(true);
            return GH_ObjectResponse.Handled;
        }

        protected override void PrepareForRender(GH_Canvas iCanvas)
        {
            if (this.mNameCapsule == null)
            {
                RectangleF bounds = this.Bounds;
                bounds.Width = bounds.Width - SwitchWidth;
                // Capsules are 26 px tall, taller than the 20 px bounds set by Layout.
                bounds.Height = 26f;
                this.mNameCapsule = GH_Capsule.CreateTextCapsule(bounds, bounds, GH_Palette.Hidden, base.Owner.NickName);
            }
            if (this.mSwitchCapsule == null)
            {
                RectangleF rectangleF = this.Bounds;
                                    rectangleF.X = rectangleF.Right - SwitchWidth;
                                    rectangleF.Width = SwitchWidth;
                                    rectangleF.Height = 26f;
                this.mSwitchCapsule = GH_Capsule.CreateCapsule(rectangleF, GH_Palette.Normal);
                // The output grip sits on the switch capsule, at the attribute's grip height.
                this.mSwitchCapsule.AddOutputGrip(this.OutputGrip.Y);
            }
        }

        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel != GH_CanvasChannel.Objects)
            {
                return;
            }
            RectangleF bounds = this.Bounds;
            // Skips drawing when the bounds, grown by a 10 px margin, are off screen.
            if (!canvas.Viewport.IsVisible(ref bounds, 10f))
            {
                return;
            }
            // Both capsules are expected to exist here, since PrepareForRender fills them before
            // drawing.
            this.mNameCapsule.Render(canvas.Graphics, base.Selected, this.Owner.Locked, true);
            this.mSwitchCapsule.Render(canvas.Graphics, base.Selected, this.Owner.Locked, false);
            // The 24 px icon is drawn only above 0.4 zoom. It is centred horizontally with integer
            // maths, so a box at X 100 with width 40 puts it at X 108, 1 px below the box top.
            if (canvas.Viewport.Zoom > 0.4f)
            {
                Rectangle rectangle = new Rectangle()
                {
                    Width = 24,
                    Height = 24,
                    X = this.mSwitchCapsule.Box.X + (this.mSwitchCapsule.Box.Width - 24) / 2,
                    Y = this.mSwitchCapsule.Box.Y + 1
                };
                canvas.Graphics.DrawImage(Resources.qgf, rectangle);
            }
        }


        #endregion
    }
}
