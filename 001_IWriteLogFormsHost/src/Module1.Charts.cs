/*
 * Builds two chart controls inside native form holders: a band chart with a visible legend and a
 * rate chart with a hidden one. It also copies a chart to the clipboard and adds contact field
 * values into a running double. Each chart method finds the hosted Chart through the control-site
 * pointer at offset 140 of the holder. It wires the chart's MouseClick to a FormClickHandler
 * reached through a GC handle at offset 152, so that handle must be allocated and given a target
 * first. The other helpers work on native growable arrays held as three 32-bit words (begin, end,
 * end of storage) with 24, 12, 8 or 4 byte elements, covering size-limited allocation, growth by
 * half, moves by pointer stealing and element destruction. Every pointer is read and written as a
 * 32-bit int, so these offsets and casts hold only in a 32-bit process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;

internal partial class Module1
{
    /// <summary>
    /// Renders the hosted chart to an in-memory BMP, decodes that into a Bitmap and puts it on the
    /// clipboard in the Bitmap format, so the graph can be pasted exactly as it is currently drawn.
    /// </summary>
    internal static unsafe void CopyChartToClipboard(CFormHolderBase* b)
    {
        MemoryStream memoryStream1;
        CWinFormsControlSite* site;
        DataObject dataObject1 = new DataObject();
        // The word at offset 140 of the holder is the control-site pointer; zero means no control
        // is hosted.
        site = (CWinFormsControlSite*)*(int*)((byte*)b + 140);
        Chart chart1 = null;
        if (site != (CWinFormsControlSite*)0)
        {
            chart1 = (Chart)GetSiteControl(site);
        }
        memoryStream1 = new MemoryStream();
        chart1.SaveImage(memoryStream1, ImageFormat.Bmp);
        // SaveImage leaves the stream positioned at its end; rewinding to 0 lets the Bitmap
        // constructor read the image from its first byte instead of finding no data.
        memoryStream1.Position = 0L;
        Bitmap bitmap = new Bitmap(memoryStream1);
        dataObject1.SetData(DataFormats.Bitmap, bitmap );
        // Clipboard.SetDataObject requires the calling thread to be in single-threaded apartment
        // mode.
        Clipboard.SetDataObject(dataObject1);
    }

    internal static unsafe void CloseNativeWindow(np* b)
    {
        DestroyWindow((CWnd*)b);
    }

    /// <summary>
    /// Sets up the hosted Chart for the band graph: one line series with a 3-pixel border, a dotted
    /// gray minor grid on Y, a visible legend titled Bands and a bold 12-point title, placed at the
    /// top left and sized to fill rect.
    /// </summary>
    internal static unsafe void CreateBandsChart(CFormHolder* b, CRect* rect)
    {
        Chart chart1;
        ChartArea chartArea1;
        CustomLabel customLabel1;
        Series series1;
        Title title1;
        Legend legend;
        CWinFormsControlSite* site = (CWinFormsControlSite*)*(int*)((byte*)b + 140);
        chart1 = null;
        if (site != (CWinFormsControlSite*)0)
        {
            chart1 = (Chart)GetSiteControl(site);
        }
        chartArea1 = new ChartArea();
        customLabel1 = new CustomLabel();
        legend = new Legend();
        series1 = new Series();
        Size size = new Size();
        Point point = new Point();
        ((ISupportInitialize)(chart1)).BeginInit();
        chart1.Anchor = AnchorStyles.None;
        customLabel1.ForeColor = Color.Black;
        // The custom label spans x from 0.5 to 1.5, so it is centred under the series' single
        // point at x 1 (the point at x 1, y 9999 added below).
        customLabel1.FromPosition = 0.5;
        customLabel1.GridTicks = GridTickTypes.TickMark;
        customLabel1.ImageTransparentColor = Color.Transparent;
        customLabel1.MarkColor = Color.Black;
        customLabel1.Text = "01:00";
        customLabel1.ToPosition = 1.5;
        chartArea1.AxisX.CustomLabels.Add(customLabel1);
        chartArea1.AxisX.IsLabelAutoFit = false;
        chartArea1.AxisX.LabelStyle.ForeColor = Color.White;
        chartArea1.AxisX.MajorGrid.Enabled = false;
        chartArea1.AxisY.MajorTickMark.Interval = 0.0;
        chartArea1.AxisY.MinorGrid.Enabled = true;
        chartArea1.AxisY.MinorGrid.LineColor = Color.Gray;
        chartArea1.AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
        chartArea1.AxisY.MinorTickMark.Enabled = true;
        chartArea1.Name = "ChartArea1";
        chart1.ChartAreas.Add(chartArea1);
        legend.Name = "Legend1";
        legend.Title = "Bands";
        chart1.Legends.Add(legend);
        chart1.Name = "chart1";
        chart1.Palette = ChartColorPalette.Excel;
        series1.BorderWidth = 3;
        series1.ChartArea = "ChartArea1";
        series1.ChartType = SeriesChartType.Line;
        series1.Legend = "Legend1";
        series1.Name = "Series1";
        DataPoint item = new DataPoint(1.0, 9999.0);
        series1.Points.Add(item);
        chart1.Series.Add(series1);
        point.X = 0;
        point.Y = 0;
        chart1.Location = point;
        // CRect holds left, top, right and bottom as consecutive ints at offsets 0, 4, 8 and 12,
        // so height is bottom minus top and width is right minus left; a rect of (10, 20, 410,
        // 320) gives a 400 by 300 chart.
        size.Height = *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
        size.Width = *(int*)((byte*)rect + 8) - *(int*)rect;
        chart1.Size = size;
        chart1.TabIndex = 0;
        chart1.Text = "chart1";
        title1 = new Title();
        title1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        title1.Name = "Title1";
        title1.Text = "title2";
        chart1.Titles.Add(title1);
        // Clicks go to the FormClickHandler held by the GC handle at offset 152, so
        // SetFormClickHandler must already have stored one; the handler is fetched once here, not
        // on each click.
        chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(GetFormClickHandler((GcHandleRef*)((byte*)b + 152)).MouseClick);
        ((ISupportInitialize)(chart1)).EndInit();
    }

    /// <summary>
    /// Adds one contact's share for field Exf to *Result. With no field descriptor every contact
    /// counts 1. Otherwise the text from exfq_place is stripped of leading spaces. When bit 2 of
    /// exf_attr is set, the text is read as a number and either summed (Total) or counted when
    /// positive. When the bit is clear, any non-empty text counts 1. Example: numeric "  12" adds
    /// 12 with Total and 1 without.
    /// </summary>
    internal static unsafe void AccumulateExfValue(qso_stru* Qso, double* Result, exf_stru* Exf,
     [MarshalAs(UnmanagedType.U1)] bool Total)
    {
        if (Exf != (exf_stru*)0)
        {
            sbyte* text;
            text = exfq_place(Exf, Qso);
            // The loop stops at the first non-space, which may be the terminating zero.
            if (*text == ' ')
            {
                do
                {
                    text = (sbyte*)((byte*)text + 1);
                }
                while (*text == ' ');
            }
            if ((exf_attr(Exf) & 2) != 0)
            {
                sbyte* end;
                int value;
                sbyte first = *text;
                // In numeric mode an empty field, or one starting with '?', is skipped
                // entirely, so it neither sums nor counts.
                if (first != 0 && first != '?')
                {
                    end = text;
                    do
                    {
                        end = (sbyte*)((byte*)end + 1);
                    }
                    while (*end != 0);
                    // length counts the characters from the first non-space to the terminator,
                    // trailing spaces included, and is handed to cvt_long.
                    int length = (int)((byte*)end - (byte*)text);
                    value = (int)cvt_long(text, length);
                    // Total mode adds the parsed value itself, so negatives reduce the sum; count
                    // mode adds 1 only for a strictly positive value, so "0" adds nothing.
                    if (Total)
                    {
                        *Result = (double)value + *Result;
                    }
                    else if (value > 0)
                    {
                        *Result = *Result + 1.0;
                    }
                }
            }
            else if (*text != 0)
            {
                *Result = *Result + 1.0;
            }
        }
        else
        {
            *Result = *Result + 1.0;
        }
    }

    /// <summary>
    /// Both calls act on the sub-object 80 bytes into b, not on b itself, first through
    /// ClearNestedSection and then through ReleaseIosBase as an ios_base.
    /// </summary>
    internal static unsafe void ResetDdState(std.dd* b)
    {
        std.dd* d;
        d = (std.dd*)((byte*)b + 80);
        ClearNestedSection(d);
        ReleaseIosBase((std.ios_base*)d);
    }

    /// <summary>
    /// Copies the single byte at offset 48 of the options into offset 164 of the rate holder.
    /// </summary>
    internal static unsafe void CopyGraphFlag(CFormHolderRT* b, RateGraphOptions* v)
    {
        *((byte*)b + 164) = *((byte*)v + 48);
    }

    /// <summary>
    /// Sets up the hosted Chart for the rate graph like CreateBandsChart, with these differences:
    /// no minor grid or minor ticks, 3D off, a title with no text, and a legend that is added but
    /// disabled. The series has no chart type set, so the library default (Column) applies. Before
    /// any of this, the rect width is stored at offset 160 of the holder.
    /// </summary>
    internal static unsafe void CreateRateChart(CFormHolderRT* b, CRect* rect)
    {
        *(int*)((byte*)b + 160) = *(int*)((byte*)rect + 8) - *(int*)rect;
        Chart chart1;
        ChartArea chartArea1;
        CustomLabel customLabel1;
        Series series1;
        Legend legend;
        Title title1;
        CWinFormsControlSite* site = (CWinFormsControlSite*)*(int*)((byte*)b + 140);
        chart1 = null;
        if (site != (CWinFormsControlSite*)0)
        {
            chart1 = (Chart)GetSiteControl(site);
        }
        chartArea1 = new ChartArea();
        customLabel1 = new CustomLabel();
        series1 = new Series();
        Size size = new Size();
        Point point = new Point();
        ((ISupportInitialize)(chart1)).BeginInit();
        chart1.Anchor = AnchorStyles.None;
        customLabel1.ForeColor = Color.Black;
        customLabel1.FromPosition = 0.5;
        customLabel1.GridTicks = GridTickTypes.TickMark;
        customLabel1.ImageTransparentColor = Color.Transparent;
        customLabel1.MarkColor = Color.Black;
        customLabel1.Text = "01:10";
        customLabel1.ToPosition = 1.5;
        chartArea1.AxisX.CustomLabels.Add(customLabel1);
        chartArea1.AxisX.IsLabelAutoFit = false;
        chartArea1.AxisX.LabelStyle.ForeColor = Color.White;
        chartArea1.AxisX.MajorGrid.Enabled = false;
        chartArea1.AxisY.MajorTickMark.Interval = 0.0;
        chartArea1.AxisY.MinorGrid.Enabled = false;
        chartArea1.AxisY.MinorGrid.LineColor = Color.Gray;
        chartArea1.AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
        chartArea1.AxisY.MinorTickMark.Enabled = false;
        chartArea1.Name = "ChartArea1";
        chart1.ChartAreas.Add(chartArea1);
        chart1.Name = "chart1";
        chart1.Palette = ChartColorPalette.Excel;
        series1.BorderWidth = 3;
        series1.ChartArea = "ChartArea1";
        series1.Name = "Series1";
        DataPoint item = new DataPoint(1.0, 9999.0);
        series1.Points.Add(item);
        chart1.Series.Add(series1);
        point.X = 0;
        point.Y = 0;
        chart1.Location = point;
        size.Height = *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
        size.Width = *(int*)((byte*)rect + 8) - *(int*)rect;
        chart1.Size = size;
        chart1.TabIndex = 0;
        chart1.Text = "chart1";
        title1 = new Title();
        title1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        title1.Name = "Title1";
        chart1.Titles.Add(title1);
        // The area is looked up by the name given above, so this must come after ChartAreas.Add.
        chart1.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = false;
        legend = new Legend();
        legend.Name = "Legend1";
        legend.Title = "Bands";
        chart1.Legends.Add(legend);
        // Adding and then disabling keeps a Legend1 object in the chart without drawing it.
        legend.Enabled = false;
        chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(GetFormClickHandler((GcHandleRef*)((byte*)b + 152)).MouseClick);
        ((ISupportInitialize)(chart1)).EndInit();
    }

    internal static unsafe void DisposeRateHolder(CFormHolderRT* b)
    {
        DestroyFormHolderBase((CFormHolderBase*)b);
    }

    /// <summary>
    /// A zero first word means empty; GetRateHolder returns that same word as the holder pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasRateHolder(std.SharedRateHolder* b)
    {
        return *(int*)b != 0;
    }

    /// <summary>
    /// Reads the word at offset 4 and calls ReleaseSharedReference with it only when it is nonzero.
    /// </summary>
    internal static unsafe void ReleaseRateHolder(std.SharedRateHolder* b)
    {
        uint block;
        block = (uint)*(int*)((byte*)b + 4);
        if (block != 0U)
        {
            ReleaseSharedReference(block);
        }
    }

    /// <summary>
    /// Tests the word at offset 36; ClearFunctionTarget zeroes that same word, after which this
    /// returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFunctionTarget(std.NvObject* b)
    {
        return *(int*)((byte*)b + 36) != 0;
    }

    /// <summary>
    /// Returns b so the call can be chained.
    /// </summary>
    internal static unsafe std.NvObject* ClearFunctionTarget(std.NvObject* b)
    {
        *(int*)((byte*)b + 36) = 0;
        return b;
    }

    internal static unsafe void ResetFunction(std.oa* b)
    {
        TidyFunction(b);
    }

    /// <summary>
    /// Same offset-36 test as HasFunctionTarget, paired with ClearFunctionTarget below.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFunctionTarget(std.NxObject* b)
    {
        return *(int*)((byte*)b + 36) != 0;
    }

    internal static unsafe std.NxObject* ClearFunctionTarget(std.NxObject* b)
    {
        *(int*)((byte*)b + 36) = 0;
        return b;
    }

    internal static unsafe void ResetFunction(std.ob* b)
    {
        TidyFunction(b);
    }

    /// <summary>
    /// Appends c. When spare capacity remains, c is moved into the slot at the end pointer, which
    /// zeroes c's three words, and end advances by one 12-byte element. When end already equals end
    /// of storage, ReallocInsertFloatVector is called with that end position and c instead.
    /// </summary>
    internal static unsafe void AppendFloatVector(std.FloatVectorVector* b, std.FloatVector* c)
    {
        std.FloatVector** slot;
        std.FloatVectorVector* last;
        uint end;
        last = (std.FloatVectorVector*)((byte*)b + 4);
        end = (uint)*(int*)last;
        if (end != (uint)*(int*)((byte*)b + 8))
        {
            slot = (std.FloatVector**)last;
            MoveFloatVectorInto((std.FloatVector*)*(int*)slot, c);
            *(int*)slot = *(int*)slot + 12;
        }
        else
        {
            ReallocInsertFloatVector(b, end, c);
        }
    }

    internal static unsafe void ReleaseFloatVectorVector(std.FloatVectorVector* b)
    {
        TidyFloatVectorVector(b);
    }

    internal static unsafe void ReleaseFloatVector(std.FloatVector* b)
    {
        TidyFloatVector(b);
    }

    /// <summary>
    /// Runs DeleteDoubleVector on each 12-byte element from begin to end, then sets end back to
    /// begin, so size becomes zero while end of storage is left as it was.
    /// </summary>
    internal static unsafe void ClearDoubleVectorVector(std.DoubleVectorVector* b)
    {
        std.DoubleVector* end;
        std.DoubleVector* current;
        std.DoubleVector* last;
        last = (std.DoubleVector*)*(int*)((byte*)b + 4);
        current = (std.DoubleVector*)*(int*)b;
        // The check lets an empty vector skip the do-while, whose body would otherwise run once on
        // begin.
        if (current != last)
        {
            end = last;
            do
            {
                DeleteDoubleVector(current, 0U);
                current = (std.DoubleVector*)((byte*)current + 12);
            }
            while (current != end);
        }
        *(int*)((byte*)b + 4) = *(int*)b;
    }

    /// <summary>
    /// Same append logic as AppendFloatVector for 12-byte DoubleVector elements, with
    /// ReallocInsertDoubleVector as the full-capacity path.
    /// </summary>
    internal static unsafe void AppendDoubleVector(std.DoubleVectorVector* b, std.DoubleVector* c)
    {
        std.DoubleVector** slot;
        std.DoubleVectorVector* last;
        uint end;
        last = (std.DoubleVectorVector*)((byte*)b + 4);
        end = (uint)*(int*)last;
        if (end != (uint)*(int*)((byte*)b + 8))
        {
            slot = (std.DoubleVector**)last;
            MoveDoubleVectorInto((std.DoubleVector*)*(int*)slot, c);
            *(int*)slot = *(int*)slot + 12;
        }
        else
        {
            ReallocInsertDoubleVector(b, end, c);
        }
    }

    internal static unsafe void ReleaseDoubleVectorVector(std.DoubleVectorVector* b)
    {
        TidyDoubleVectorVector(b);
    }

    /// <summary>
    /// Moves the three words of _Right into b and zeroes _Right, so b takes over its buffer and
    /// _Right is left empty. All three are read and cleared before any write to b, so passing the
    /// same pointer twice leaves it unchanged. b's earlier words are overwritten without being
    /// read.
    /// </summary>
    internal static unsafe std.DoubleVectorVector* MoveDoubleVectorVectorInto(std.DoubleVectorVector* b, std.DoubleVectorVector* _Right)
    {
        std.DoubleVector* end;
        std.DoubleVector* last;
        std.DoubleVector* first;
        end = (std.DoubleVector*)*(int*)((byte*)_Right + 8);
        *(int*)((byte*)_Right + 8) = 0;
        last = (std.DoubleVector*)*(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = 0;
        first = (std.DoubleVector*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)b = (int)first;
        *(int*)((byte*)b + 4) = (int)last;
        *(int*)((byte*)b + 8) = (int)end;
        return b;
    }

    /// <summary>
    /// Turns the int in the first word back into the GCHandle made by AllocGcHandle and casts its
    /// Target; the result is null if no handler has been set yet.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe FormClickHandler GetFormClickHandler(GcHandleRef* b)
    {
        return (FormClickHandler)((GCHandle)new IntPtr(*(int*)b)).Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle; the handle itself, and so the int stored in b,
    /// stays the same.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GcHandleRef* SetFormClickHandler(GcHandleRef* b, FormClickHandler t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)b);
        handle.Target = t;
        return b;
    }

    /// <summary>
    /// Frees the handle and zeroes the stored word; it should run once, after no chart will look up
    /// the handler again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcHandle(GcHandleRef* b)
    {
        ((GCHandle)new IntPtr(*(int*)b)).Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Allocates a Normal handle with no target and stores it as a 32-bit int in the first word; a
    /// Normal handle keeps any later target alive until freed. Expected order is AllocGcHandle,
    /// SetFormClickHandler, chart creation reading it through GetFormClickHandler, then
    /// FreeGcHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GcHandleRef* AllocGcHandle(GcHandleRef* b)
    {
        *(int*)b = (int)((IntPtr)GCHandle.Alloc(null, GCHandleType.Normal)).ToPointer();
        return b;
    }

    /// <summary>
    /// Initialises iterator c from the result of LocateQueueKey for _Keyval in b and returns c, so
    /// the result lands in storage the caller owns.
    /// </summary>
    internal static unsafe std.QueueKeyIterator* FindKeyValueInto(std.QueueKeyMap* b, std.QueueKeyIterator* c, std.NarrowString* _Keyval)
    {
        InitIteratorFromHead((std.QueueIterator*)c, LocateQueueKey(b, _Keyval), (std.QueueTreeHolder*)b);
        return c;
    }

    /// <summary>
    /// Same pointer-stealing move as MoveDoubleVectorVectorInto for SlotVectorCore, whose elements
    /// are 24 bytes (see ReserveStringVectorCapacity).
    /// </summary>
    internal static unsafe std.SlotVectorCore* MoveStringVectorInto(std.SlotVectorCore* b, std.SlotVectorCore* _Right)
    {
        std.NarrowString* end;
        std.NarrowString* last;
        std.NarrowString* first;
        end = (std.NarrowString*)*(int*)((byte*)_Right + 8);
        *(int*)((byte*)_Right + 8) = 0;
        last = (std.NarrowString*)*(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = 0;
        first = (std.NarrowString*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)b = (int)first;
        *(int*)((byte*)b + 4) = (int)last;
        *(int*)((byte*)b + 8) = (int)end;
        return b;
    }

    internal static unsafe void ReleaseDoubleVector(std.DoubleVector* b)
    {
        TidyDoubleVector(b);
    }

    /// <summary>
    /// The self check keeps TidyDoubleVector from running on the very object about to be read.
    /// TidyDoubleVector is applied to b's current state before its three words are overwritten, and
    /// _Right's words are then zeroed so only b refers to the taken pointers.
    /// </summary>
    internal static unsafe std.DoubleVector* AssignDoubleVector(std.DoubleVector* b, std.DoubleVector* _Right)
    {
        if (b != _Right)
        {
            TidyDoubleVector(b);
            *(int*)b = *(int*)_Right;
            *(int*)((byte*)b + 4) = *(int*)((byte*)_Right + 4);
            *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
            *(int*)_Right = 0;
            *(int*)((byte*)_Right + 4) = 0;
            *(int*)((byte*)_Right + 8) = 0;
        }
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSharedPointer(std.SharedPointer* b)
    {
        return *(int*)b != 0;
    }

    internal static unsafe void ReleaseSharedPointer(std.SharedPointer* b)
    {
        uint block;
        block = (uint)*(int*)((byte*)b + 4);
        if (block != 0U)
        {
            ReleaseSharedReference(block);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFormHolder(std.SharedFormHolder* b)
    {
        return *(int*)b != 0;
    }

    internal static unsafe void ReleaseFormHolder(std.SharedFormHolder* b)
    {
        uint block;
        block = (uint)*(int*)((byte*)b + 4);
        if (block != 0U)
        {
            ReleaseSharedReference(block);
        }
    }

    internal static unsafe void ReleaseStringVectorGuard(std.StringVectorGuard* b)
    {
        uint vector;
        vector = (uint)*(int*)b;
        if (vector != 0U)
        {
            TidyStringVector(vector);
        }
    }

    internal static unsafe void ReleaseDoubleVectorVectorGuard(std.DoubleVectorVectorGuard* b)
    {
        uint vector;
        vector = (uint)*(int*)b;
        if (vector != 0U)
        {
            TidyDoubleVectorVector(vector);
        }
    }

    /// <summary>
    /// Returns the same address typed as std.FloatVectorAllocator; ReserveFloatVectorVectorCapacity
    /// and ResizeFloatVectorVector make the same cast inline.
    /// </summary>
    internal static unsafe std.FloatVectorAllocator* GetFloatVectorAllocator(std.FloatVectorVector* b)
    {
        return (std.FloatVectorAllocator*)b;
    }

    /// <summary>
    /// Points begin and end at a new block of _Newcapacity 12-byte elements and end of storage 12 ×
    /// _Newcapacity bytes past it, leaving size zero; the old words are overwritten unread, so b
    /// must hold no buffer when called.
    /// </summary>
    internal static unsafe void ReserveDoubleVectorVectorCapacity(std.DoubleVectorVector* b, uint _Newcapacity)
    {
        std.DoubleVector* storage;
        storage = AllocDoubleVectorBuffer((std.DoubleVectorAllocator*)b, _Newcapacity);
        *(int*)b = (int)storage;
        *(int*)((byte*)b + 4) = (int)storage;
        *(int*)((byte*)b + 8) = (int)((uint)storage + (uint)((int)_Newcapacity * 12));
    }

    /// <summary>
    /// Runs DeleteDoubleVector with 0 on each 12-byte element in [_First, _Last); b itself is not
    /// read, and equal bounds do nothing.
    /// </summary>
    internal static unsafe void DestroyDoubleVectorRange(std.DoubleVectorVector* b, std.DoubleVector* _First, std.DoubleVector* _Last)
    {
        std.DoubleVector* current;
        current = _First;
        if (_First != _Last)
        {
            do
            {
                DeleteDoubleVector(current, 0U);
                current = (std.DoubleVector*)((byte*)current + 12);
            }
            while (current != _Last);
        }
    }

    /// <summary>
    /// Same as ReserveDoubleVectorVectorCapacity for 24-byte elements; e.g. capacity 10 sets end of
    /// storage 240 bytes past begin.
    /// </summary>
    internal static unsafe void ReserveStringVectorCapacity(std.SlotVectorCore* b, uint _Newcapacity)
    {
        std.NarrowString* storage;
        storage = AllocateBufferNodes((std.BufferAllocator*)b, _Newcapacity);
        *(int*)b = (int)storage;
        *(int*)((byte*)b + 4) = (int)storage;
        *(int*)((byte*)b + 8) = (int)((uint)storage + (uint)((int)_Newcapacity * 24));
    }

    /// <summary>
    /// Same transfer as AssignDoubleVector without the self check, so b and _Right must differ;
    /// otherwise TidyDoubleVector would run on the source and the source would then be zeroed.
    /// </summary>
    internal static unsafe void MoveAssignDoubleVector(std.DoubleVector* b, std.DoubleVector* _Right, std._Equal_allocators __unnamed001)
    {
        TidyDoubleVector(b);
        *(int*)b = *(int*)_Right;
        *(int*)((byte*)b + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        *(int*)((byte*)_Right + 8) = 0;
    }

    /// <summary>
    /// Runs DeleteFloatVector with 0 on each 12-byte element in [_First, _Last); equal bounds do
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyFloatVectorRange(std.FloatVectorVector* b, std.FloatVector* _First, std.FloatVector* _Last)
    {
        std.FloatVector* current;
        current = _First;
        if (_First != _Last)
        {
            do
            {
                DeleteFloatVector(current, 0U);
                current = (std.FloatVector*)((byte*)current + 12);
            }
            while (current != _Last);
        }
    }

    internal static unsafe std.DoubleVector* AllocDoubleVectorBuffer(std.DoubleVectorAllocator* b, uint _Count)
    {
        void* memory;
        if (_Count > 357913941)
        {
            ThrowBadArrayLength();
        }
        uint _Bytes;
        _Bytes = _Count * 12U;
        if (_Bytes < 4096)
        {
            if (_Bytes == 0U)
            {
                memory = null;
            }
            else
            {
                memory = @new(_Bytes);
            }
        }
        else
        {
            memory = AllocateAligned(_Bytes);
        }
        return (std.DoubleVector*)memory;
    }

    /// <summary>
    /// Copies the three words of _Right into b and zeroes _Right; b's old words are dropped with no
    /// release, so b should not already own a buffer.
    /// </summary>
    internal static unsafe void MoveOxInto(std.ox* b, std.ox* _Right)
    {
        *(int*)b = *(int*)_Right;
        *(int*)((byte*)b + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        *(int*)((byte*)_Right + 8) = 0;
    }

    internal static unsafe void FillDoubleVectorNoOp(std.DoubleVector* b, double* _First, double* _Last)
    {
    }

    /// <summary>
    /// Reinterprets the first word as a CFormHolderBase pointer; HasFormHolder reports whether that
    /// word is nonzero.
    /// </summary>
    internal static unsafe CFormHolderBase* GetFormHolder(std.SharedFormHolder* b)
    {
        return (CFormHolderBase*)(*(int*)b);
    }

    internal static unsafe CFormHolderRT* GetRateHolder(std.SharedRateHolder* b)
    {
        return (CFormHolderRT*)(*(int*)b);
    }

    /// <summary>
    /// Resizes to _Newsize 12-byte elements, with size computed as (end − begin) / 12. For example,
    /// with size 5 and capacity 8, a new size of 7 has FillEmptyFloatVectors add 2 elements at end,
    /// and end becomes its result. A new size of 10 goes to ReallocateFloatVectorVector. A new size
    /// of 3 runs DeleteFloatVector on elements 3 and 4 and moves end to begin + 36.
    /// </summary>
    internal static unsafe void ResizeFloatVectorVector(std.FloatVectorVector* b, uint _Newsize, std._Value_init_tag* _Val)
    {
        std.FloatVector* newEnd;
        std.FloatVector* end;
        uint size;
        int first;
        int last;
        last = *(int*)((byte*)b + 4);
        first = *(int*)b;
        size = (uint)((last - first) / 12);
        // An equal size passes both tests and changes nothing.
        if (_Newsize >= size)
        {
            if (_Newsize > size)
            {
                if (_Newsize <= (uint)((*(int*)((byte*)b + 8) - first) / 12))
                {
                    end = (std.FloatVector*)last;
                    *(int*)((byte*)b + 4) = (int)FillEmptyFloatVectors(end, _Newsize - size, (std.FloatVectorAllocator*)b);
                }
                else
                {
                    ReallocateFloatVectorVector(b, _Newsize, _Val);
                }
            }
        }
        else
        {
            // newEnd is the address of element _Newsize, the first element removed and the new end.
            newEnd = (std.FloatVector*)((int)(_Newsize * 12) + first);
            end = (std.FloatVector*)last;
            std.FloatVector* cursor = newEnd;
            if (cursor != end)
            {
                do
                {
                    DeleteFloatVector(cursor, 0U);
                    cursor = (std.FloatVector*)((byte*)cursor + 12);
                }
                while (cursor != end);
            }
            *(int*)((byte*)b + 4) = (int)newEnd;
        }
    }

    /// <summary>
    /// Calls TidyDoubleVector only when the first word is nonzero; ReleaseFloatVectorGuard and
    /// ReleaseFloatVectorVectorGuard follow the same pattern with TidyFloatVector and
    /// TidyFloatVectorVector.
    /// </summary>
    internal static unsafe void ReleaseDoubleVectorGuard(std.DoubleVectorGuard* b)
    {
        uint vector;
        vector = (uint)*(int*)b;
        if (vector != 0U)
        {
            TidyDoubleVector(vector);
        }
    }

    internal static unsafe void ReleaseFloatVectorGuard(std.FloatVectorGuard* b)
    {
        uint vector;
        vector = (uint)*(int*)b;
        if (vector != 0U)
        {
            TidyFloatVector(vector);
        }
    }

    internal static unsafe void ReleaseFloatVectorVectorGuard(std.FloatVectorVectorGuard* b)
    {
        uint vector;
        vector = (uint)*(int*)b;
        if (vector != 0U)
        {
            TidyFloatVectorVector(vector);
        }
    }

    /// <summary>
    /// Gives the capacity to use when growing to _Newsize: the current capacity in 12-byte elements
    /// plus half of it, capped at 357913941, or _Newsize if that is larger. For example, capacity
    /// 10 gives 15, and with _Newsize 20 it gives 20. From capacity 0 the result is just _Newsize.
    /// </summary>
    internal static unsafe uint GrowFloatVectorVectorCapacity(std.FloatVectorVector* b, uint _Newsize)
    {
        uint capacity;
        uint half;
        uint grown;
        capacity = (uint)((*(int*)((byte*)b + 8) - *(int*)b) / 12);
        half = capacity >> 1;
        // Comparing against max − half keeps the test itself from overflowing; once adding half
        // would pass the cap, the cap is returned whatever _Newsize is.
        if (capacity > 357913941 - half)
        {
            return 357913941;
        }
        grown = capacity + half;
        if (grown < _Newsize)
        {
            return _Newsize;
        }
        return grown;
    }

    internal static unsafe std.FloatVector* AllocFloatVectorBuffer(std.FloatVectorAllocator* b, uint _Count)
    {
        void* memory;
        if (_Count > 357913941)
        {
            ThrowBadArrayLength();
        }
        uint _Bytes;
        _Bytes = _Count * 12U;
        if (_Bytes < 4096)
        {
            if (_Bytes == 0U)
            {
                memory = null;
            }
            else
            {
                memory = @new(_Bytes);
            }
        }
        else
        {
            memory = AllocateAligned(_Bytes);
        }
        return (std.FloatVector*)memory;
    }

    /// <summary>
    /// Same stealing move with float buffer pointers; AppendFloatVector uses it to fill the end
    /// slot.
    /// </summary>
    internal static unsafe std.FloatVector* MoveFloatVectorInto(std.FloatVector* b, std.FloatVector* _Right)
    {
        float* end;
        float* last;
        float* first;
        end = (float*)*(int*)((byte*)_Right + 8);
        *(int*)((byte*)_Right + 8) = 0;
        last = (float*)*(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = 0;
        first = (float*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)b = (int)first;
        *(int*)((byte*)b + 4) = (int)last;
        *(int*)((byte*)b + 8) = (int)end;
        return b;
    }

    /// <summary>
    /// Same growth rule as GrowFloatVectorVectorCapacity for 12-byte elements.
    /// </summary>
    internal static unsafe uint GrowDoubleVectorVectorCapacity(std.DoubleVectorVector* b, uint _Newsize)
    {
        uint capacity;
        uint half;
        uint grown;
        capacity = (uint)((*(int*)((byte*)b + 8) - *(int*)b) / 12);
        half = capacity >> 1;
        if (capacity > 357913941 - half)
        {
            return 357913941;
        }
        grown = capacity + half;
        if (grown < _Newsize)
        {
            return _Newsize;
        }
        return grown;
    }

    /// <summary>
    /// Same rule for 8-byte elements: capacity is the byte span shifted right by 3, and the cap is
    /// 536870911, the largest count whose byte size fits in 32 bits.
    /// </summary>
    internal static unsafe uint GrowDoubleVectorCapacity(std.DoubleVector* b, uint _Newsize)
    {
        uint capacity;
        uint half;
        uint grown;
        capacity = (uint)(*(int*)((byte*)b + 8) - *(int*)b >> 3);
        half = capacity >> 1;
        if (capacity > 536870911 - half)
        {
            return 536870911;
        }
        grown = capacity + half;
        if (grown < _Newsize)
        {
            return _Newsize;
        }
        return grown;
    }

    /// <summary>
    /// Same stealing move with double buffer pointers, used by AppendDoubleVector.
    /// </summary>
    internal static unsafe std.DoubleVector* MoveDoubleVectorInto(std.DoubleVector* b, std.DoubleVector* _Right)
    {
        double* end;
        double* last;
        double* first;
        end = (double*)*(int*)((byte*)_Right + 8);
        *(int*)((byte*)_Right + 8) = 0;
        last = (double*)*(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = 0;
        first = (double*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)b = (int)first;
        *(int*)((byte*)b + 4) = (int)last;
        *(int*)((byte*)b + 8) = (int)end;
        return b;
    }

    /// <summary>
    /// Same size rules as AllocDoubleVectorBuffer for 8-byte doubles with limit 536870911; e.g. 600
    /// doubles are 4800 bytes and go through AllocateAligned.
    /// </summary>
    internal static unsafe double* AllocDoubleBuffer(std.DoubleAllocator* b, uint _Count)
    {
        void* memory;
        if (_Count > 536870911)
        {
            ThrowBadArrayLength();
        }
        uint _Bytes;
        _Bytes = _Count << 3;
        if (_Bytes < 4096)
        {
            if (_Bytes == 0U)
            {
                memory = null;
            }
            else
            {
                memory = @new(_Bytes);
            }
        }
        else
        {
            memory = AllocateAligned(_Bytes);
        }
        return (double*)memory;
    }

    /// <summary>
    /// Same as ReserveDoubleVectorVectorCapacity with AllocFloatVectorBuffer, leaving size zero and
    /// overwriting the old words unread.
    /// </summary>
    internal static unsafe void ReserveFloatVectorVectorCapacity(std.FloatVectorVector* b, uint _Newcapacity)
    {
        std.FloatVector* storage;
        storage = AllocFloatVectorBuffer((std.FloatVectorAllocator*)b, _Newcapacity);
        *(int*)b = (int)storage;
        *(int*)((byte*)b + 4) = (int)storage;
        *(int*)((byte*)b + 8) = (int)((uint)storage + (uint)((int)_Newcapacity * 12));
    }

    /// <summary>
    /// Same reserve pattern for 4-byte floats, so end of storage lies 4 × _Newcapacity bytes past
    /// begin.
    /// </summary>
    internal static unsafe void ReserveFloatCapacity(std.FloatVector* b, uint _Newcapacity)
    {
        float* storage;
        storage = AllocFloatBuffer((std.FloatAllocator*)b, _Newcapacity);
        *(int*)b = (int)storage;
        *(int*)((byte*)b + 4) = (int)storage;
        *(int*)((byte*)b + 8) = (int)((uint)storage + (uint)((int)_Newcapacity * 4));
    }

    /// <summary>
    /// Same reserve pattern for 8-byte doubles.
    /// </summary>
    internal static unsafe void ReserveDoubleCapacity(std.DoubleVector* b, uint _Newcapacity)
    {
        double* storage;
        storage = AllocDoubleBuffer((std.DoubleAllocator*)b, _Newcapacity);
        *(int*)b = (int)storage;
        *(int*)((byte*)b + 4) = (int)storage;
        *(int*)((byte*)b + 8) = (int)((uint)storage + (uint)((int)_Newcapacity << 3));
    }

    /// <summary>
    /// Same size rules for 4-byte floats with limit 1073741823, the largest count whose byte size
    /// fits in 32 bits.
    /// </summary>
    internal static unsafe float* AllocFloatBuffer(std.FloatAllocator* b, uint _Count)
    {
        void* memory;
        if (_Count > 1073741823)
        {
            ThrowBadArrayLength();
        }
        uint _Bytes;
        _Bytes = _Count << 2;
        if (_Bytes < 4096)
        {
            if (_Bytes == 0U)
            {
                memory = null;
            }
            else
            {
                memory = @new(_Bytes);
            }
        }
        else
        {
            memory = AllocateAligned(_Bytes);
        }
        return (float*)memory;
    }

    /// <summary>
    /// Frees every 24-byte node under _Rootnode, stopping at nodes whose byte at offset 13 is
    /// nonzero. The link at offset 8 is freed by recursion and the link at offset 0 by looping, so
    /// stack depth follows only the offset-8 chain. Each node's offset-0 link is read before the
    /// node is deleted.
    /// </summary>
    internal static unsafe void FreeTreeNodes(std.OrderedSetAllocator* b, std.OrderedSetNode* _Al, std.OrderedSetTreeNode* _Rootnode)
    {
        std.OrderedSetTreeNode* erased;
        while (*(sbyte*)((byte*)_Rootnode + 13) == 0)
        {
            FreeTreeNodes(b, _Al, (std.OrderedSetTreeNode*)*(int*)((byte*)_Rootnode + 8));
            erased = _Rootnode;
            _Rootnode = (std.OrderedSetTreeNode*)*(int*)_Rootnode;
            delete((void*)erased, 24U);
        }
    }

    /// <summary>
    /// memmove allows _Dest to overlap the source; the return value is _Dest advanced by the byte
    /// count rounded down to whole doubles, e.g. 3 doubles copy 24 bytes and return _Dest + 3.
    /// </summary>
    internal static unsafe double* CopyDoubleRange(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* _Al)
    {
        int b = (int)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, (uint)b);
        return (double*)((byte*)_Dest + (b >> 3 << 3));
    }

    internal static unsafe void ResetPgState(std.pg* b)
    {
    }

    /// <summary>
    /// Runs DeleteFloatVector on each 12-byte element from begin to end without moving end or
    /// freeing storage.
    /// </summary>
    internal static unsafe void DestroyFloatVectorElements(std.FloatVectorStorage* b)
    {
        std.FloatVector* current;
        std.FloatVector* end;
        std.FloatVector* last;
        last = (std.FloatVector*)*(int*)((byte*)b + 4);
        current = (std.FloatVector*)*(int*)b;
        if (current != last)
        {
            end = last;
            do
            {
                DeleteFloatVector(current, 0U);
                current = (std.FloatVector*)((byte*)current + 12);
            }
            while (current != end);
        }
    }

    /// <summary>
    /// Runs DeleteDoubleVector on each 12-byte element from begin to end without moving end or
    /// freeing storage.
    /// </summary>
    internal static unsafe void DestroyDoubleVectorElements(std.DoubleVectorStorage* b)
    {
        std.DoubleVector* current;
        std.DoubleVector* end;
        std.DoubleVector* last;
        last = (std.DoubleVector*)*(int*)((byte*)b + 4);
        current = (std.DoubleVector*)*(int*)b;
        if (current != last)
        {
            end = last;
            do
            {
                DeleteDoubleVector(current, 0U);
                current = (std.DoubleVector*)((byte*)current + 12);
            }
            while (current != end);
        }
    }

    /// <summary>
    /// Deletes the 12-byte block at b only when _Dealloc is true; otherwise nothing happens.
    /// </summary>
    internal static unsafe void FreePjBuffer(std.pj* b, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)b, 12U);
        }
    }

    /// <summary>
    /// Returns the address 4 bytes past b.
    /// </summary>
    internal static unsafe void* GetPjData(std.pj* b)
    {
        return (byte*)b + 4;
    }

    internal static unsafe void FreePkBuffer(std.pk* b, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)b, 12U);
        }
    }

    internal static unsafe void* GetPkData(std.pk* b)
    {
        return (byte*)b + 4;
    }

    internal static unsafe void DeleteApplyOptionsCallbackImpl(std.ApplyOptionsCallbackImpl* b, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)b, 16U);
        }
    }

    internal static unsafe void* GetApplyOptionsCallback(std.ApplyOptionsCallbackImpl* b)
    {
        return (byte*)b + 4;
    }

    /// <summary>
    /// Hands InvokeApplyOptionsCallback the object 4 bytes past b, the same address
    /// GetApplyOptionsCallback returns, along with the options.
    /// </summary>
    internal static unsafe void InvokeApplyOptionsCallbackImpl(std.ApplyOptionsCallbackImpl* b, RateGraphOptions* c)
    {
        InvokeApplyOptionsCallback((std.ApplyOptionsCallback*)((byte*)b + 4), c);
    }

    internal static unsafe void DeleteCopyGraphFlagCallbackImpl(std.CopyGraphFlagCallbackImpl* b, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)b, 16U);
        }
    }

    internal static unsafe void* GetCopyGraphFlagCallback(std.CopyGraphFlagCallbackImpl* b)
    {
        return (byte*)b + 4;
    }

    /// <summary>
    /// Hands InvokeCopyGraphFlagCallback the object 4 bytes past b, the address
    /// GetCopyGraphFlagCallback returns, along with the options.
    /// </summary>
    internal static unsafe void InvokeCopyGraphFlagCallbackImpl(std.CopyGraphFlagCallbackImpl* b, RateGraphOptions* c)
    {
        InvokeCopyGraphFlagCallback((std.CopyGraphFlagCallback*)((byte*)b + 4), c);
    }

    /// <summary>
    /// Writes three zero words at the end slot and advances end by 12; capacity is not checked, so
    /// end must be below end of storage.
    /// </summary>
    internal static unsafe void AppendEmptyFloatVector(std.FloatVectorStorage* b)
    {
        std.FloatVector* end;
        end = (std.FloatVector*)*(int*)((byte*)b + 4);
        *(int*)end = 0;
        *(int*)((byte*)end + 4) = 0;
        *(int*)((byte*)end + 8) = 0;
        *(int*)((byte*)b + 4) = *(int*)((byte*)b + 4) + 12;
    }

    /// <summary>
    /// Same overlapping copy for floats; 5 floats move 20 bytes and return _Dest + 5.
    /// </summary>
    internal static unsafe float* CopyFloatRange(float* _First, float* _Last, float* _Dest, std.FloatAllocator* _Al)
    {
        int b = (int)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, (uint)b);
        return (float*)((byte*)_Dest + (b >> 2 << 2));
    }

    internal static unsafe double* CopyDoubleRangeTo(double* _First, double* _Last, double* _Dest, std.DoubleAllocator* _Al)
    {
        int b = (int)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, (uint)b);
        return (double*)((byte*)_Dest + (b >> 3 << 3));
    }

    /// <summary>
    /// This holder keeps its GC handle in the word at offset 4; freeing it and zeroing that word
    /// releases the referenced object for collection.
    /// </summary>
    internal static unsafe void FreeControlInfoHandle(CControlCreationInfoEx* b)
    {
        ((GCHandle)new IntPtr(*(int*)((byte*)b + 4))).Free();
        *(int*)((byte*)b + 4) = 0;
    }

    /// <summary>
    /// Recovers the CWinFormsEventsHelper from the GCHandle stored in b's first word.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CWinFormsEventsHelper GetEventsHelper(HandleRef* b)
    {
        return (CWinFormsEventsHelper)((GCHandle)new IntPtr(*(int*)b)).Target;
    }
}
