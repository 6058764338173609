/*
 * Builds one line style with two stroke infos and one stroke with a single pair and four end
 * cells. It writes the style and stroke collections back to back into the file named by the only
 * argument, then reloads them into fresh collections and prints every loaded item with its
 * children. Both collections share one stream, so they must be loaded in the order they were
 * saved. Each load also has to stop at the end of its own record so that the next one starts in
 * the right place.
 */
using System;
using System.IO;
using TALDANEX.Entities.LineStyleEntity;

namespace LineStyleExample
{
    /// <summary>保存一组线型和线图元到文件，再从文件读回并打印</summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Any argument count other than one prints usage and exits with code 2 before any file
            // is touched.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: LineStyleExample <file>");
                Environment.Exit(2);
            }

            #region 建立线型和线图元
            LineStyles styles = new LineStyles { MetaClassName = "_LineStyle" };
            LineStyle style = new LineStyle { ObjectID = "LS-1", MetaClassName = "_LineStyle", Name = "Railway", Width = 0.7, AllowClipCell = true };
            style.StrokeInfos.MetaClassName = "_StrokeInfo";
            // The two stroke infos sit at opposite positions, -0.35 and 0.35, and are printed in
            // that order.
            style.StrokeInfos.Append(new StrokeInfo { ObjectID = "SI-1", MetaClassName = "_StrokeInfo", StrokeName = "Left", StrokePos = -0.35 });
            style.StrokeInfos.Append(new StrokeInfo { ObjectID = "SI-2", MetaClassName = "_StrokeInfo", StrokeName = "Right", StrokePos = 0.35 });
            styles.Append(style);

            Strokes strokes = new Strokes { MetaClassName = "_Stroke" };
            Stroke stroke = new Stroke { ObjectID = "SK-1", MetaClassName = "_Stroke", Name = "Sleepers", Color = 0x404040, StartWidth = 0.2, EndWidth = 0.2, CellSize = 1 };
            Pair pair = new Pair { SegmentOrder = 1 };
            pair.Segment.Length = 5;
            pair.Segment.SegmentType = EnumSegmentType.ssDash;
            pair.CellInfo.SymbolName = "Tick";
            pair.CellInfo.CellPositionMode = EnumCellPositionMode.pmSegmentMiddle;
            stroke.Pairs.Append(pair);
            stroke.CellLineStart.SymbolName = "Arrow";
            stroke.CellLineEnd.SymbolName = "Bar";
            stroke.CellPolylineStart.SymbolName = "Dot";
            stroke.CellPolylineEnd.SymbolName = "Dot";
            strokes.Append(stroke);
            #endregion

            // File.Create truncates an existing file, so afterwards the file holds only these two
            // records.
            using (FileStream file = File.Create(args[0]))
            {
                styles.SaveToStream(file);
                strokes.SaveToStream(file);
            }

            // These are fresh collections with nothing set, so every value printed below comes
            // from the file.
            LineStyles loadedStyles = new LineStyles();
            Strokes loadedStrokes = new Strokes();
            using (FileStream file = File.OpenRead(args[0]))
            {
                loadedStyles.LoadFromStream(file);
                // Strokes start loading from where the line styles stopped reading.
                loadedStrokes.LoadFromStream(file);
            }

            for (int i = 0; i < loadedStyles.Count; i++)
            {
                // The indexer returns GeneralObject, hence the casts here; the Pairs indexer below
                // needs none.
                LineStyle ls = (LineStyle)loadedStyles[i];
                Console.WriteLine("LineStyle {0} \"{1}\": width {2}, allow clip cell {3}", ls.ObjectID, ls.Name, ls.Width, ls.AllowClipCell);
                for (int j = 0; j < ls.StrokeInfos.Count; j++)
                {
                    StrokeInfo si = (StrokeInfo)ls.StrokeInfos[j];
                    Console.WriteLine("  StrokeInfo {0} \"{1}\": position {2}", si.ObjectID, si.StrokeName, si.StrokePos);
                }
            }
            for (int i = 0; i < loadedStrokes.Count; i++)
            {
                Stroke sk = (Stroke)loadedStrokes[i];
                // {2:X6} prints the colour as six hex digits, so 0x404040 shows as 404040.
                Console.WriteLine("Stroke {0} \"{1}\": colour {2:X6}, widths {3} to {4}, cells {5}/{6}/{7}/{8}", sk.ObjectID, sk.Name, sk.Color,
                    sk.StartWidth, sk.EndWidth, sk.CellLineStart.SymbolName, sk.CellLineEnd.SymbolName, sk.CellPolylineStart.SymbolName, sk.CellPolylineEnd.SymbolName);
                for (int j = 0; j < sk.Pairs.Count; j++)
                {
                    Pair p = sk.Pairs[j];
                    Console.WriteLine("  Pair {0}: {1} of length {2}, cell \"{3}\" at {4}", p.SegmentOrder, p.Segment.SegmentType, p.Segment.Length, p.CellInfo.SymbolName, p.CellInfo.CellPositionMode);
                }
            }
        }
    }
}
