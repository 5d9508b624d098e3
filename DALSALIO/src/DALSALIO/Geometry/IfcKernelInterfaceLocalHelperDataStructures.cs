/*
 * Supplies the viewport drawing and small data records behind a Rhino plug-in's commands. Four
 * display conduits draw caller-supplied data on top of the scene: segments as arrows (optionally
 * over dotted lines), a mesh, text labels at projected points, and dots coloured by an integer
 * value. Each conduit turns off depth testing and depth writing while it draws and turns both back
 * on afterwards. SegmentPrompt shows the segment conduit while the user answers a command-line
 * prompt. The remaining classes are numbered records that refer to each other by copying the
 * linked record's number, sometimes writing their own number back into it, and render themselves
 * as text built from looked-up resource strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALSALIO;
using DALSALIO.Geometry;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Render.ChangeQueue;
using Rhino.UI.Gumball;

/// <summary>
/// \class ColoredSegment - Contains information for a directed line to draw in the viewport. 
/// </summary>
internal class ColoredSegment
{
    /// <summary>
    /// \dataelement Start - Start vertex of the directed line.
    /// </summary>
    internal Rhino.Geometry.Point3d Start;

    /// <summary>
    /// \dataelement End - End vertex of the directed line.
    /// </summary>
    internal Rhino.Geometry.Point3d End;

    /// <summary>
    /// \dataelement Colour - Colour to draw the directed line.
    /// </summary>
    internal System.Drawing.Color Colour;

    /// <summary>
    /// \fn ColoredSegment - Constructor for the ColoredSegment class. Sets fields to be equal to its corresponding parameter.
    /// </summary>
    /// 
    /// \param startPoint Start vertex of the directed line.
    /// \param endPoint End vertex of the directed line.
    /// \param colour Colour to draw the directed line.
    internal ColoredSegment(Rhino.Geometry.Point3d startPoint, Rhino.Geometry.Point3d endPoint, System.Drawing.Color colour)
    {
        this.Start = startPoint;
        this.End = endPoint;
        this.Colour = colour;
    }
};

/// <summary>
/// Pairs a world-space position with text; SSITextConduit projects Position to screen coordinates
/// and draws Text there.
/// </summary>
internal class LabeledPoint
{
    internal Rhino.Geometry.Point3d Position;
    internal string Text;

    //--------------------------------------------------------------------------------
    internal LabeledPoint(string text, Rhino.Geometry.Point3d point)
    {
        this.Position = point;
        this.Text = text;
    }
};
/// <summary>
/// \class SegmentConduit - Conduit for directed lines to the viewport class.
/// </summary>
internal class SegmentConduit : Rhino.Display.DisplayConduit
{
    /// <summary>
    /// \dataelement Segments - List of directed lines to display.
    /// </summary>
    internal System.Collections.Generic.List<ColoredSegment> Segments = new System.Collections.Generic.List<ColoredSegment>();
    /// <summary>
    /// \dataelement DottedOnly - Use dotted lines?
    /// </summary>
    internal bool DottedOnly = true;
    
    /// <summary>
    /// \fn SegmentConduit - Constructor for the <c>SegmentConduit</c> class that sets the directed lines to display and dotted flag equal to its corresponding values.
    /// </summary>
    /// 
    /// \param lines List of directed lines to display.
    /// \param dotted Use dotted lines?
    internal SegmentConduit(System.Collections.Generic.List<ColoredSegment> lines, bool dotted)
    {
        // The list reference is stored rather than copied, so segments the caller adds or removes
        // afterwards show up on the next redraw.
        this.Segments = lines;
        this.DottedOnly = dotted;
    }

    /// <summary>
    /// \fn PostDrawObjects - Draws the directed lines to the viewport.
    /// </summary>
    /// 
    /// \param e DrawEventArgs parameter to draw in viewport.
    /// 
    /// \see http://developer.rhino3d.com/api/RhinoCommon/html/M_Rhino_Display_DisplayConduit_PostDrawObjects.htm
    protected override void PostDrawObjects(Rhino.Display.DrawEventArgs e)
    {
        Rhino.Display.DisplayPipeline disp = e.Display;

        bool depthTest = false;

        // Depth testing and writing are switched off so the arrows draw over shaded objects
        // instead of being hidden behind them, and drawing them leaves the depth buffer untouched.
        disp.EnableDepthTesting(depthTest);
        {
            DisplayPipeline disp1 = e.Display;

            bool depthWrite = false;
            disp1.EnableDepthWriting(depthWrite);
            {
                // In dotted mode each segment gets a dotted line from Start to End plus an arrow;
                // otherwise only the arrow is drawn. Null entries are skipped in both loops.
                if (this.DottedOnly)
                {
                    for (int i = 0; i < Segments.Count; i++)
                    {
                        ColoredSegment cl = Segments[i];
                        if (cl != null)
                        {
                            e.Display.DrawDottedLine(cl.Start, cl.End, cl.Colour);
                            // The arrow line starts at Start, points along End - Start and always
                            // has length 0.75, whatever the segment's length: for Start (0,0,0)
                            // and End (10,0,0) it spans (0,0,0) to (0.75,0,0).
                            e.Display.DrawArrow(new Rhino.Geometry.Line(cl.Start, cl.End - cl.Start, 0.75), cl.Colour);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < Segments.Count; i++)
                    {
                        ColoredSegment cl = Segments[i];
                        if (cl != null)
                        {
                            e.Display.DrawArrow(new Rhino.Geometry.Line(cl.Start, cl.End - cl.Start, 0.75), cl.Colour);
                        }
                    }
                }
            }
        }

        // Both flags are set back to true, not to whatever state they were in before this call.
        e.Display.EnableDepthTesting(true);

        e.Display.EnableDepthWriting(true);
    }
};
/// <summary>
/// \class MeshConduit - Contains information for a mesh to draw in the viewport. 
/// </summary>
internal class MeshConduit : Rhino.Display.DisplayConduit
{
    /// <summary>
    /// Held by reference; it must be non-null while the conduit is enabled, because both overrides
    /// use it without a check.
    /// </summary>
    internal Rhino.Geometry.Mesh SourceMesh;
    internal MeshConduit(Rhino.Geometry.Mesh mesh)
    {
        this.SourceMesh = mesh;
    }

    /// <summary>
    /// Adding the mesh's box to the conduit's bounding box lets the viewport account for the mesh
    /// when setting its clipping range, so it is not cut off. Passing false asks for the fast,
    /// possibly looser box.
    /// </summary>
    protected override void CalculateBoundingBox(CalculateBoundingBoxEventArgs e)
    {
        e.IncludeBoundingBox(SourceMesh.GetBoundingBox(false));
    }
    protected override void PostDrawObjects(Rhino.Display.DrawEventArgs e)
    {
        DisplayPipeline disp = e.Display;

        bool depthTest = false;

        disp.EnableDepthTesting(depthTest);
        {
            DisplayPipeline disp1 = e.Display;

            bool depthWrite = false;
            disp1.EnableDepthWriting(depthWrite);
            {

                // Shaded display modes draw the mesh faces in the shared yellow material; other
                // modes draw only its vertices, also in yellow.
                if (e.Display.ShadingRequired)
                    e.Display.DrawMeshShaded(SourceMesh, ShadedMaterial);
                else
                    e.Display.DrawMeshVertices(SourceMesh, System.Drawing.Color.Yellow);
            }
        }

        e.Display.EnableDepthTesting(true);

        e.Display.EnableDepthWriting(true);
    }
    /// <summary>
    /// Static, so every MeshConduit shares this one material; changing it affects all of them.
    /// </summary>
    internal static Rhino.Display.DisplayMaterial ShadedMaterial = new Rhino.Display.DisplayMaterial(System.Drawing.Color.Yellow);
};
namespace DALSALIO.Geometry
{
    /// <summary>
    /// \class SSITextConduit - Draws text labels at points in the viewport. 
    /// </summary>
    public class SSITextConduit : Rhino.Display.DisplayConduit
    {
        /// <summary>
        /// Must be set before the conduit is enabled, since PostDrawObjects reads Labels.Count
        /// without a null check; the parameterless constructor leaves it null.
        /// </summary>
        internal List<LabeledPoint> Labels;
        /// <summary>
        /// Disable and Enable only flip the base Enabled flag; nothing here redraws the views.
        /// </summary>
        internal void Disable() { this.Enabled = false; }
        internal void Enable() { this.Enabled = true; }
        internal System.Drawing.Color LabelColour = System.Drawing.Color.Yellow;
        /// <summary>
        /// Pixel offset added to each label's projected screen position; the default (0,0) puts the
        /// text right at the point.
        /// </summary>
        internal Rhino.Geometry.Vector2d LabelOffset = new Vector2d(0,0);

        public SSITextConduit()
        { }

        /// <summary>
        /// Starts disabled, so nothing is drawn until Enable is called; the integer offsets become
        /// LabelOffset.
        /// </summary>
        internal SSITextConduit(List<LabeledPoint> labels, System.Drawing.Color colour, int xOffset, int yOffset)
        {
            Enabled = false;
            this.Labels = labels;
            this.LabelColour = colour;
            this.LabelOffset = new Vector2d(xOffset, yOffset);
        }
        protected override void PostDrawObjects(Rhino.Display.DrawEventArgs e)
        {
            DisplayPipeline disp = e.Display;

            bool depthTest = false;

            disp.EnableDepthTesting(depthTest);
            {
                DisplayPipeline disp1 = e.Display;

                bool depthWrite = false;
                disp1.EnableDepthWriting(depthWrite);
                {
                     for (int i = 0; i < Labels.Count; i++)
                    {
                        LabeledPoint ct = Labels[i];
                        if (ct != null)
                        {
                            // WorldToClient maps the 3D position to viewport pixel coordinates,
                            // where y grows downward, so an offset of (5, -3) moves the label 5
                            // pixels right and 3 up. The final false argument draws the text
                            // without centring it on that point.
                            Rhino.Geometry.Point2d clientPt = e.Viewport.WorldToClient(ct.Position);
                            e.Display.Draw2dText(ct.Text, System.Drawing.Color.Yellow, clientPt + LabelOffset,false);
                        }
                    }
                }
            }

            e.Display.EnableDepthTesting(true);

            e.Display.EnableDepthWriting(true);
        }
    };
};

/// <summary>
/// Pairs a world position with an integer that SSIContourSphereConduit both prints inside the dot
/// and maps to the dot's colour.
/// </summary>
internal class ValuedPoint
{
    internal Rhino.Geometry.Point3d Position;
    internal int Value;

    internal ValuedPoint(int value, Rhino.Geometry.Point3d position)
    {
        this.Position = position;
        this.Value = value;
    }
};

namespace DALSALIO.Geometry
{
    /// <summary>
    /// \class SSIContourSphereConduit - Draws valued points as dots coloured by their value in the viewport. 
    /// </summary>
    public class SSIContourSphereConduit : Rhino.Display.DisplayConduit
    {
        internal System.Collections.Generic.List<ValuedPoint> Dots;
        /// <summary>
        /// Divisor applied to each value before it is mapped to a colour; SetDotScale keeps it at 1
        /// or more.
        /// </summary>
        internal double DotScale = 1.0;

        public SSIContourSphereConduit()
        { }

        /// <summary>
        /// Starts disabled; the offset sets DotScale through SetDotScale.
        /// </summary>
        internal SSIContourSphereConduit(List<ValuedPoint> dots, int _contourOffset)
        {
            this.Enabled = false;
            this.Dots = dots;
            SetDotScale(_contourOffset);
        }

        internal void SetDotScale(int offset)
        {
            // Clamping to at least 1 rules out division by zero and negative scaling when drawing:
            // offsets of 0 or -5 give 1, and an offset of 4 gives 4.
            DotScale= Math.Max(offset,1);
        }

        protected override void PostDrawObjects(Rhino.Display.DrawEventArgs e)
        {
            DisplayPipeline disp = e.Display;

            bool depthTest = false;

            disp.EnableDepthTesting(depthTest);
            {
                DisplayPipeline disp1 = e.Display;

                bool depthWrite = false;
                disp1.EnableDepthWriting(depthWrite);
                {
                    // A dot whose value is -1 is drawn plain white, with no colour lookup.
                    int contourTypeToDrawIn = -1;
                    {
                        for (int j = 0; j < Dots.Count; j++)
                        {
                            ValuedPoint dot = Dots[j];
                            if (dot != null)
                            {
                                System.Drawing.Color col = Color.White;
                                if (dot.Value != contourTypeToDrawIn)
                                {
                                    // The division is done in double arithmetic because DotScale
                                    // is a double, so a value of 6 with DotScale 4 gives 1.5, not
                                    // 1, before ggBasic.contourColour turns it into a colour.
                                    double val = dot.Value / DotScale;
                                    col = ggBasic.contourColour(val);
                                }
                                Rhino.Geometry.Point3d a = dot.Position;
                                // The label is the raw integer value, including -1 for white dots,
                                // and the one computed colour is passed as both the dot colour and
                                // the text colour.
                                e.Display.DrawDot(a, (dot.Value).ToString(), col, col);
                            }
                        }
                    }
                }
            }

            e.Display.EnableDepthTesting(true);

            e.Display.EnableDepthWriting(true);
        }
    };
};
/// <summary>
/// Static helper that keeps no state between calls.
/// </summary>
internal static class SegmentPrompt
{

    internal static bool Confirm(System.Collections.Generic.List<ColoredSegment> conduitLines)
    {
        // A new conduit is created for each call, enabled only for the prompt, and the views are
        // redrawn so the segments are visible before the user is asked.
        SegmentConduit csc = new SegmentConduit(conduitLines,true);
        csc.Enabled = true;
        Rhino.RhinoDoc.ActiveDoc.Views.Redraw();

        // The prompt offers one clickable option, and AcceptNothing lets the user simply press
        // Enter.
        Rhino.Input.Custom.GetOption gop = new Rhino.Input.Custom.GetOption();
        gop.SetCommandPrompt(ResourceStrings.LookupString(117780));

        int index = gop.AddOption(ResourceStrings.LookupString(117801));
        gop.AcceptNothing(true);

        Rhino.Input.GetResult resultSelection = gop.Get();

        // The conduit is disabled before the result is examined, so it stops drawing whatever the
        // answer.
        csc.Enabled = false;
        // Picking the option or cancelling returns false; Enter (GetResult.Nothing) and any other
        // result return true.
        if (resultSelection == Rhino.Input.GetResult.Option || resultSelection == Rhino.Input.GetResult.Cancel)
        {
            return false;
        }

        return true;

    }
};

/// <summary>
/// \class PluginInfo - Descriptive information about the plug-in.
/// </summary>
internal class PluginInfo
{
    /// <summary>
    /// Static initializers run in declaration order, so ProductName is already set when FullName,
    /// the last field, is built from it.
    /// </summary>
    internal static string ProductName = ResourceStrings.LookupString(117975);
    /// <summary>
    /// The Guid constructor throws a FormatException if the looked-up text is not a GUID; in a
    /// static initializer that surfaces as a TypeInitializationException on first use of
    /// PluginInfo.
    /// </summary>
    public static System.Guid PluginId = new System.Guid(ResourceStrings.LookupString(117981));
    internal static string Author = ResourceStrings.LookupString(4997);
    internal static string Copyright = ResourceStrings.LookupString(4997);
    internal static string Version = ResourceStrings.LookupString(117984);
    internal static string Website = ResourceStrings.LookupString(7074);
    internal static string Contact = ResourceStrings.LookupString(4997);
    internal static string Icon = ResourceStrings.LookupString(7394);
    internal static string FullName = ProductName + ResourceStrings.LookupString(117892);
}

/// <summary>
/// Base of the numbered records. BaseValue is the record's own number, which other records copy to
/// refer to it.
/// </summary>
internal class InfoBase
{
    internal int BaseValue;
    internal InfoBase(int number)
    {
        this.BaseValue = number;
    }
}

internal class DepthInfo : InfoBase
{
    /// <summary>
    /// Not set by this class's constructor; SizedInfo's constructor writes its own number here.
    /// </summary>
    internal int Depth;
    internal DepthInfo(int number) : base(number) { }
    public override string ToString()
    {
        // A DepthInfo that no SizedInfo has been built from prints Depth as 0.
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118109) + Depth + ResourceStrings.LookupString(118089);
    }
}
internal class SizedInfo : InfoBase
{
    /// <summary>
    /// Offset is filled in by a StepInfo built from this record and stays 0 otherwise.
    /// </summary>
    internal int Offset;
    internal int Width;
    /// <summary>
    /// Besides copying linked.BaseValue into Width, this writes this record's own number into linked.Depth.
    /// Building a SizedInfo therefore changes the DepthInfo passed in, so that record's ToString
    /// output depends on which SizedInfo was built from it last.
    /// </summary>
    internal SizedInfo(int number, DepthInfo linked) : base(number) { Width = linked.BaseValue; linked.Depth = number; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118130) + Offset + ResourceStrings.LookupString(118114) + Width + ResourceStrings.LookupString(118119);
    }
}
internal class StepInfo : InfoBase
{
    /// <summary>
    /// Set only by ContourInfo's constructor, and only while it is still zero or negative.
    /// </summary>
    internal int Ratio;
    internal int Steps;
    /// <summary>
    /// Writes this record's number into linked.Offset, overwriting any earlier value. Steps takes the
    /// SizedInfo's number, so each record links to the other.
    /// </summary>
    internal StepInfo(int number, SizedInfo linked) : base(number) { Steps = linked.BaseValue; linked.Offset = number; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118120) + Ratio + ResourceStrings.LookupString(118047) + Steps + ResourceStrings.LookupString(118119);
    }
}
internal class ContourInfo : InfoBase
{
    internal int Start, Middle, Reference, Extra;
    internal bool IsClosed = true, IsVisible = true;
    /// <summary>
    /// Unlike the other back-links, Ratio is written only while it is 0 or less, so the first
    /// ContourInfo built from a StepInfo keeps its number there: building contours 7 and then 9
    /// from one step leaves Ratio at 7. Reference copies the step's number.
    /// </summary>
    internal ContourInfo(int number, StepInfo linked) : base(number) { Reference = linked.BaseValue; if (linked.Ratio <= 0) { linked.Ratio = number; } }
    public override string ToString()
    {
        // A Start of 0 or less is printed as a fixed resource string instead of the number, and
        // each flag selects one of two strings.
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118020) +
          (Start <= 0 ? ResourceStrings.LookupString(118064) : Start.ToString()) + ResourceStrings.LookupString(118114) +
          Middle + ResourceStrings.LookupString(118114) + Reference + ResourceStrings.LookupString(118047) + Extra +
          (IsClosed ? ResourceStrings.LookupString(118078) : ResourceStrings.LookupString(118069)) +
          (IsVisible ? ResourceStrings.LookupString(118227) : ResourceStrings.LookupString(118056));
    }
}
internal class ScaleInfo : InfoBase
{
    internal int Limit, Spacing, Span;
    /// <summary>
    /// Only Span is taken from the link; nothing is written back into the ContourInfo.
    /// </summary>
    internal ScaleInfo(int number, ContourInfo linked) : base(number) { Span = linked.BaseValue; }
    public override string ToString()
    {
        // A Limit of 0 or less prints a fixed string instead of the number, in the same way as
        // ContourInfo does for Start.
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118234) +
          (Limit <= 0 ? ResourceStrings.LookupString(118064) : Limit.ToString()) + ResourceStrings.LookupString(118114) +
          Spacing + ResourceStrings.LookupString(118114) + Span + ResourceStrings.LookupString(118119);
    }
}
internal class MarkerInfo : InfoBase
{
    /// <summary>
    /// Right is written by the CurveInfo constructors; no constructor sets Top, Bottom or Left.
    /// </summary>
    internal int Top, Bottom, Left, Right, Extent;
    internal bool IsFilled = true;
    /// <summary>
    /// Extent copies the ScaleInfo's number, and the ScaleInfo itself is left unchanged.
    /// </summary>
    internal MarkerInfo(int number, ScaleInfo linked) : base(number) { Extent = linked.BaseValue; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118214) +
          Top + ResourceStrings.LookupString(118114) + Bottom + ResourceStrings.LookupString(118114) +
          Left + ResourceStrings.LookupString(118114) + Right +
          (IsFilled ? ResourceStrings.LookupString(118240) : ResourceStrings.LookupString(118260)) +
          Extent + ResourceStrings.LookupString(118253);
    }
}
internal class CurveInfo : InfoBase
{
    internal int Minimum, Maximum, Origin, Tolerance;
    internal bool IsReversed = true;
    /// <summary>
    /// Sets linked.Right to this record's number. If several CurveInfo records share one MarkerInfo,
    /// the last one built wins.
    /// </summary>
    internal CurveInfo(int number, MarkerInfo linked) : base(number) { Origin = linked.BaseValue; linked.Right = number; }
    /// <summary>
    /// Besides the link to linked, this overload copies the numbers of the two endpoint records
    /// into Minimum and Maximum and the SixDoubleInfo's number into Tolerance. It also takes
    /// IsReversed from the caller instead of the default true.
    /// </summary>
    internal CurveInfo(int number, MarkerInfo linked, EndpointInfo minimum, EndpointInfo maximum, SixDoubleInfo tolerance, bool reversed) : base(number) { Origin = linked.BaseValue; linked.Right = number; Minimum = minimum.BaseValue; Maximum = maximum.BaseValue; Tolerance = tolerance.BaseValue; IsReversed = reversed; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118162) +
          Minimum + ResourceStrings.LookupString(118114) + Maximum + ResourceStrings.LookupString(118114) +
          Origin + ResourceStrings.LookupString(118114) + Tolerance +
          (IsReversed ? ResourceStrings.LookupString(118154) : ResourceStrings.LookupString(118174));
    }
}
internal class EndpointInfo : InfoBase
{
    internal int First;
    internal int Second;
    /// <summary>
    /// This overload leaves First at 0; the other overload also records the CurveInfo's number in
    /// First.
    /// </summary>
    internal EndpointInfo(int number, DoubleVectorInfo linked) : base(number) { Second = linked.BaseValue; }
    internal EndpointInfo(int number, CurveInfo first, DoubleVectorInfo second) : base(number) { First = first.BaseValue; Second = second.BaseValue; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118199) + First + ResourceStrings.LookupString(118114) + Second + ResourceStrings.LookupString(118119);
    }
}
internal class DoubleVectorInfo : InfoBase
{
    internal double X, Y, Z;
    /// <summary>
    /// Holds three doubles that ToString formats with ggBasic.niDOT and separates with a resource
    /// string.
    /// </summary>
    internal DoubleVectorInfo(int number, double _x, double _y, double _z) : base(number) { X = _x; Y = _y; Z = _z; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(118181) +
          X.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Y.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Z.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(118119);
    }
}
internal class SixDoubleInfo : InfoBase
{
    internal double Alpha, Beta, Gamma;
    internal double Delta, Epsilon, Zeta;
    /// <summary>
    /// Holds six doubles that ToString prints in the order Alpha to Zeta, each formatted with
    /// ggBasic.niDOT.
    /// </summary>
    internal SixDoubleInfo(int number, double alpha, double beta, double gamma, double delta, double epsilon, double zeta) : base(number) { Alpha = alpha; Beta = beta; Gamma = gamma; Delta = delta; Epsilon = epsilon; Zeta = zeta; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(117841) +
          Alpha.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Beta.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Gamma.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Delta.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Epsilon.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Zeta.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(117828);
    }
}
internal class NineDoubleInfo : InfoBase
{
    internal double Component1, Component2, Component3;
    internal double Component4, Component5, Component6;

    internal double Component7, Component8, Component9;
    /// <summary>
    /// Holds nine doubles that ToString prints in declaration order, Component1 first, each
    /// formatted with ggBasic.niDOT.
    /// </summary>
    internal NineDoubleInfo(int number, double component1, double component2, double component3, double component4, double component5, double component6, double component7, double component8, double component9) : base(number) { Component1 = component1; Component2 = component2; Component3 = component3; Component4 = component4; Component5 = component5; Component6 = component6; Component7 = component7; Component8 = component8; Component9 = component9; }
    public override string ToString()
    {
        return ResourceStrings.LookupString(7542) + BaseValue + ResourceStrings.LookupString(117837) +
          Component1.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component2.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component3.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component4.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component5.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component6.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component7.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component8.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(6385) +
          Component9.ToString(DALSALIO.ggBasic.niDOT) + ResourceStrings.LookupString(117857);
    }
}
