/*
 * Provides two test helpers. Screen opens a real ExMRP window and drives its controls by name.
 * Book writes a seven-sheet workbook to a temporary file and reads sheets back as text. A test
 * edits a Book's public rows, calls Save, passes the path to Screen.RunMrp, and then checks the
 * returned message and the sheets read back with Book.Read.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// 二つのフォームを別スレッドで同時に動かすと Mono の描画ライブラリが落ちるため、並列実行しない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExMrp.Tests
{
    // テスト用の画面操作: プログラムと同じく ExMRP を作って表示し、コントロールを名前で探す
    sealed class Screen : IDisposable
    {
        public readonly ExMRP Form = new ExMRP();

        public Screen()
        {
            Form.Show();
            // Processes pending window messages so the form has finished loading before any
            // control is queried.
            Application.DoEvents();
        }

        /// <summary>
        /// Find also searches nested containers; Single throws unless exactly one control has the
        /// name, and the cast throws if that control is another type.
        /// </summary>
        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public string Text(string name) => Get<Control>(name).Text;

        public void Click(string name) => Get<Button>(name).PerformClick();

        // ファイル欄にブックを指定して MRP計算開始 を押し、メッセージ欄を返す
        public string RunMrp(string file)
        {
            Get<TextBox>("TB_file").Text = file;
            // PerformClick runs the click handler synchronously, so the message box already holds
            // the run's output when it is read.
            Click("BT_MRPstart");
            return Text("TB_Message");
        }

        public void Dispose() => Form.Dispose();
    }

    // 7 シート (品目, 構成, 製造, 購買, カレンダー, 在庫推移, 在庫) のテスト用ブック。
    // 既定値は 製品A (製造, リードタイム2) が 部品B (購買, まるめ10, リードタイム1) を 2 個使う構成で、
    // 2027/01/12 に A の出庫 5、在庫は A=1, B=3。
    public sealed class Book
    {
        public List<object[]> Items = new List<object[]>
        {
            new object[] { "A", "製品A", 1, "個", 0, 2, 0 },
            new object[] { "B", "部品B", 10, "個", 1, 1, 0 },
        };
        public List<object[]> Bom = new List<object[]> { new object[] { "A", "製品A", "B", "部品B", 1, 1, 1, 2 } };
        public List<object[]> Orders = new List<object[]> { new object[] { "", new DateTime(2027, 1, 12), "A", "製品A", 0, 5, "受注" } };
        public DateTime Start = new DateTime(2027, 1, 4);
        public List<DateTime> Days = Enumerable.Range(0, 14).Select(i => new DateTime(2027, 1, 4).AddDays(i)).ToList();
        public List<object[]> Stock = new List<object[]> { new object[] { "A", "製品A", 1 }, new object[] { "B", "部品B", 3 } };
        /// <summary>
        /// Save deletes worksheets from the end until only this many remain; setting 6 drops the
        /// stock sheet.
        /// </summary>
        public int Sheets = 7;

        // 需要のない購買品目を n 件足す
        public Book AddItems(int n)
        {
            Items.AddRange(Enumerable.Range(0, n).Select(i => new object[] { "C" + i, "部品" + i, 1, "個", 1, 1, 0 }));
            return this;
        }

        public string Save()
        {
            // A fresh GUID on each call gives every test its own file.
            string path = Path.Combine(Path.GetTempPath(), "exmrp-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var wb = new XLWorkbook())
            {
                Fill(wb.AddWorksheet("品目"), 2, Items);
                Fill(wb.AddWorksheet("構成"), 2, Bom);
                Fill(wb.AddWorksheet("製造"), 2, Orders);
                Fill(wb.AddWorksheet("購買"), 2, new object[0][]);
                var cal = wb.AddWorksheet("カレンダー");
                cal.Cell(1, 1).Value = "MRP開始日";
                cal.Cell(1, 2).Value = Start;
                // Calendar rows start at row 3, below the start-date cell: each row holds the
                // date, the weekday abbreviation, and 1 for a weekday or 0 for Saturday and
                // Sunday.
                Fill(cal, 3, Days.Select(d => new object[] { d, d.ToString("ddd"), d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday ? 0 : 1 }));
                // The book leaves this sheet blank, and the run fills it with the inventory
                // timeline.
                wb.AddWorksheet("在庫推移");
                Fill(wb.AddWorksheet("在庫"), 3, Stock);
                while (wb.Worksheets.Count > Sheets) wb.Worksheet(wb.Worksheets.Count).Delete();
                wb.SaveAs(path);
            }
            return path;
        }

        static void Fill(IXLWorksheet sheet, int firstRow, IEnumerable<object[]> rows)
        {
            // Writes a placeholder heading one row above the data, so data rows begin at firstRow.
            sheet.Cell(firstRow - 1, 1).Value = "見出し";
            int row = firstRow;
            foreach (var values in rows)
            {
                for (int c = 0; c < values.Length; c++)
                {
                    // FromObject stores ints as numbers and DateTime values as dates rather than
                    // as text.
                    sheet.Cell(row, c + 1).Value = XLCellValue.FromObject(values[c]);
                }
                row++;
            }
        }

        // 書き戻されたシートの値: [行-1][列-1]
        public static string[][] Read(string path, int sheet)
        {
            using (var wb = new XLWorkbook(path))
            {
                var ws = wb.Worksheet(sheet);
                // Both bounds fall back to 0 on an empty sheet, which gives an empty array; the
                // grid always starts at A1, so index [2] is sheet row 3.
                int rows = ws.LastRowUsed()?.RowNumber() ?? 0, cols = ws.LastColumnUsed()?.ColumnNumber() ?? 0;
                return Enumerable.Range(1, rows).Select(r => Enumerable.Range(1, cols).Select(c => ws.Cell(r, c).Value.ToString()).ToArray()).ToArray();
            }
        }
    }
}
