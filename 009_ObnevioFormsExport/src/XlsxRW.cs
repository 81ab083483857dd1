/*
 * Builds an XLSX workbook from an unpacked template folder. The caller unzips the template and
 * streams the shared strings, sheet rows, a totals row and its calculation chain into part files
 * through XmlTextWriter. It can add a chart drawing, then zips the folder back. Writing only
 * appends, page by page, so each Begin_ call must pair with its End_. WriteStringTable must run
 * for a table before WriteWorksheet runs for the same table, because the sheet cells refer to the
 * indexes its lookup returns. Row numbers and string indexes pass from page to page through the
 * return values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Reads and writes the parts of an XLSX package unzipped in a folder. The template's shared strings, sheet and
    /// calculation chain hold only their XML declaration: these methods append the rest, page by page.
    /// </summary>
    public static class XlsxRW
    {
        private const string MainNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string RelNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        /// <summary>
        /// Empties the folder but keeps the folder itself, so it can be reused for the next unpack.
        /// </summary>
        public static void DeleteDirectoryContents(string folder)
        {
            var directory = new DirectoryInfo(folder);
            foreach (var file in directory.GetFiles()) file.Delete();
            foreach (var sub in directory.GetDirectories()) sub.Delete(true);
        }

        public static void UnzipFile(string zipFile, string folder)
        {
            // ExtractToDirectory throws when a file it would extract already exists, so the folder
            // must not still hold earlier files.
            ZipFile.ExtractToDirectory(zipFile, folder);
        }

        public static void ZipDirectory(string folder, string zipFile)
        {
            using (var archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                // The full path lets the root's length be cut off each file path to form the entry
                // name.
                var root = Path.GetFullPath(folder);
                foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    // Entry names are relative and use '/', e.g. root\xl\worksheets\sheet1.xml
                    // becomes xl/worksheets/sheet1.xml, the form zip packages expect.
                    archive.CreateEntryFromFile(file, file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/'));
                }
            }
        }

        public static void Begin_WriteStringTable(XmlTextWriter writer)
        {
            // WriteRaw puts the text into the output as it stands, so the namespace sits on the
            // root element that this method opens and End_WriteStringTable closes.
            writer.WriteRaw($"<sst xmlns=\"{MainNamespace}\">");
        }

        public static void End_WriteStringTable(XmlTextWriter writer)
        {
            writer.WriteRaw("</sst>");
        }

        public static void Begin_WriteWorksheet(XmlTextWriter writer)
        {
            // Opens worksheet and sheetData; rows from WriteWorksheet and WriteStaticFunction go
            // inside, and End_WriteWorksheet closes both.
            writer.WriteRaw($"<worksheet xmlns=\"{MainNamespace}\" xmlns:r=\"{RelNamespace}\"><sheetData>");
        }

        public static void End_WriteWorksheet(XmlTextWriter writer, bool hasChart)
        {
            // The drawing reference uses rId1, the Id that WriteDrawingExt gives the sheet's
            // relationship to its drawing.
            writer.WriteRaw("</sheetData>" + (hasChart ? "<drawing r:id=\"rId1\"/>" : "") + "</worksheet>");
        }

        /// <summary>
        /// Appends the table's strings to the shared strings; the lookup answers each string's index.
        /// </summary>
        public static int WriteStringTable(XmlTextWriter writer, DataTable data, out IDictionary<string, int> lookupTable, int stringCount)
        {
            // The lookup is new for each call, so a string repeated on a later page is appended
            // again with a new index, and that page's cells refer to the new one. A duplicate
            // within one table is written once.
            lookupTable = new Dictionary<string, int>();
            foreach (DataRow row in data.Rows)
            {
                foreach (DataColumn column in data.Columns)
                {
                    // Non-string cells give null through 'as', so only non-empty strings enter the
                    // table. Example: stringCount 5 and values "a", "b", "a" give a→5 and b→6, and
                    // the method returns 7.
                    var value = row[column] as string;
                    if (!string.IsNullOrEmpty(value) && !lookupTable.ContainsKey(value))
                    {
                        writer.WriteStartElement("si");
                        writer.WriteElementString("t", value);
                        writer.WriteEndElement();
                        lookupTable[value] = stringCount++;
                    }
                }
            }
            // The next free index, to pass in for the next page.
            return stringCount;
        }

        /// <summary>
        /// Appends the table's rows after rowCount rows; rows in hideList are the hidden extra lines of a row with
        /// several values, rows in colList the rows they belong to. Answers the new row count.
        /// </summary>
        public static int WriteWorksheet(XmlTextWriter writer, DataTable data, IDictionary<string, int> lookupTable, List<int> hideList, List<int> colList, int rowCount)
        {
            for (var i = 0; i < data.Rows.Count; i++)
            {
                // Rows follow those already written, e.g. rowCount 1 (a header) and i 0 give row
                // 2.
                var rowNumber = rowCount + i + 1;
                writer.WriteStartElement("row");
                writer.WriteAttributeString("r", rowNumber.ToString());
                // hideList and colList hold indexes into this table, not sheet row numbers. A
                // hidden row at outline level 1 folds under a group, and collapsed marks the row
                // whose group is folded.
                if (hideList.Contains(i))
                {
                    writer.WriteAttributeString("hidden", "1");
                    writer.WriteAttributeString("outlineLevel", "1");
                }
                if (colList.Contains(i))
                {
                    writer.WriteAttributeString("collapsed", "1");
                }
                for (var j = 0; j < data.Columns.Count; j++)
                {
                    var value = data.Rows[i][j] as string;
                    // Empty and non-string cells are left out. Every other value must be in the
                    // lookup from WriteStringTable, or the indexer throws KeyNotFoundException.
                    if (!string.IsNullOrEmpty(value))
                    {
                        writer.WriteStartElement("c");
                        writer.WriteAttributeString("r", ColumnName(j) + rowNumber);
                        // t="s" makes v an index into the shared strings rather than the text
                        // itself.
                        writer.WriteAttributeString("t", "s");
                        writer.WriteElementString("v", lookupTable[value].ToString());
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
            return rowCount + data.Rows.Count;
        }

        /// <summary>
        /// Appends, below the rows, a row that sums each column holding a count, and the calculation chain of those sums.
        /// </summary>
        public static void WriteStaticFunction(XmlTextWriter sheetWriter, XmlTextWriter calcChainWriter, DataTable data, int rowCount)
        {
            // The calcChain root is opened and closed inside this call, so every summed cell must
            // come from this one table.
            calcChainWriter.WriteRaw($"<calcChain xmlns=\"{MainNamespace}\">");
            for (var i = 0; i < data.Rows.Count; i++)
            {
                var rowNumber = rowCount + i + 1;
                sheetWriter.WriteStartElement("row");
                sheetWriter.WriteAttributeString("r", rowNumber.ToString());
                for (var j = 0; j < data.Columns.Count; j++)
                {
                    // DBNull marks a column with no total; it gets no cell and no chain entry.
                    if (data.Rows[i][j] is DBNull)
                    {
                        continue;
                    }
                    var cell = ColumnName(j) + rowNumber;
                    sheetWriter.WriteStartElement("c");
                    sheetWriter.WriteAttributeString("r", cell);
                    // The sum runs from row 2, just under the header, to rowCount, the last data
                    // row. Example: rowCount 51 and j 2 give cell C52 holding SUM(C2:C51).
                    sheetWriter.WriteElementString("f", $"SUM({ColumnName(j)}2:{ColumnName(j)}{rowCount})");
                    // The given value is cached in v so the total shows before the sheet is
                    // recalculated.
                    sheetWriter.WriteElementString("v", Convert.ToString(data.Rows[i][j]));
                    sheetWriter.WriteEndElement();
                    // i="1" ties the entry to the first sheet.
                    calcChainWriter.WriteRaw($"<c r=\"{cell}\" i=\"1\"/>");
                }
                sheetWriter.WriteEndElement();
            }
            calcChainWriter.WriteRaw("</calcChain>");
        }

        /// <summary>
        /// Writes the drawing that shows xl/media/image1.png at its size on the sheet, and the relationships to it.
        /// </summary>
        public static void WriteDrawingExt(string drawingPath, int width, int height)
        {
            // Drawing sizes are given in EMUs at 9525 per pixel, so a 640 x 480 image becomes cx
            // 6096000 and cy 4572000.
            const int emuPerPixel = 9525;
            var drawings = Path.GetDirectoryName(drawingPath);
            Directory.CreateDirectory(Path.Combine(drawings, "_rels"));
            // The picture is anchored at the top-left cell and embeds through the drawing's rId1
            // relationship, which points at the image.
            File.WriteAllText(drawingPath,
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
                "<xdr:oneCellAnchor><xdr:from><xdr:col>0</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>0</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from>" +
                $"<xdr:ext cx=\"{width * emuPerPixel}\" cy=\"{height * emuPerPixel}\"/>" +
                "<xdr:pic><xdr:nvPicPr><xdr:cNvPr id=\"2\" name=\"Chart\"/><xdr:cNvPicPr/></xdr:nvPicPr>" +
                $"<xdr:blipFill><a:blip xmlns:r=\"{RelNamespace}\" r:embed=\"rId1\"/><a:stretch><a:fillRect/></a:stretch></xdr:blipFill>" +
                $"<xdr:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{width * emuPerPixel}\" cy=\"{height * emuPerPixel}\"/></a:xfrm><a:prstGeom prst=\"rect\"/></xdr:spPr></xdr:pic>" +
                "<xdr:clientData/></xdr:oneCellAnchor></xdr:wsDr>");
            WriteRelationship(Path.Combine(drawings, "_rels", "drawing1.xml.rels"), "image", "../media/image1.png");
            // The worksheets folder is taken as a sibling of the drawing's folder, and sheet1's
            // relationships file is overwritten with the single link to the drawing.
            var sheetRels = Path.Combine(drawings, "..", "worksheets", "_rels");
            Directory.CreateDirectory(sheetRels);
            WriteRelationship(Path.Combine(sheetRels, "sheet1.xml.rels"), "drawing", "../drawings/drawing1.xml");
        }

        /// <summary>
        /// Each relationships file written here holds exactly one relationship, with Id rId1.
        /// </summary>
        private static void WriteRelationship(string path, string type, string target)
        {
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                $"<Relationship Id=\"rId1\" Type=\"{RelNamespace}/{type}\" Target=\"{target}\"/></Relationships>");
        }

        private static string ColumnName(int index)
        {
            var name = "";
            // Bijective base 26 over A–Z: 0 gives A, 25 gives Z and 26 gives AA. Tracing 27: index
            // becomes 28, and 27 % 26 = 1 gives B; then index = 27 / 26 = 1 gives A, so the result
            // is AB.
            for (index++; index > 0; index = (index - 1) / 26)
            {
                name = (char)('A' + (index - 1) % 26) + name;
            }
            return name;
        }
    }
}
