/*
 * Checks how a run handles a bad workbook and how it applies the planning rules. Faults pairs an
 * expected error fragment with a change to the default Book; the theory saves the changed book and
 * checks that the run stops and that the file's bytes are unchanged. The other tests cover the
 * sheet-order and missing-file checks, the 30-item trial limit, safety stock and late starts, the
 * manufacturing-order cap, a calendar gap, and a rerun replacing the earlier plan.
 */
using ClosedXML.Excel;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExMrp.Tests
{
    public class MrpRuleTests
    {
        public static TheoryData<string, Action<Book>> Faults => new TheoryData<string, Action<Book>>
        {
            { "存在しないシート順番を指定しています", b => b.Sheets = 6 },
            { "試用版は30品目までです", b => b.AddItems(29) },
            { "[構成]2行目の品目は、品目シートに登録のない品目です", b => b.Bom[0][2] = "X" },
            { "[構成]2行目 親品目標準出来高量が０に設定されています", b => b.Bom[0][6] = 0 },
            { "構成階層が10を超えました", b =>
                {
                    // P0 to P11 are twelve manufactured items, and the eleven links from P0 to P11
                    // chain them twelve levels deep.
                    b.Items.AddRange(Enumerable.Range(0, 12).Select(i => new object[] { "P" + i, "", 1, "個", 0, 0, 0 }));
                    b.Bom.AddRange(Enumerable.Range(0, 11).Select(i => new object[] { "P" + i, "", "P" + (i + 1), "", 0, 1, 1, 1 }));
                } },
            { "[カレンダー]MRP起点在庫日付がカレンダー範囲外です", b => b.Start = new DateTime(2027, 2, 1) },
            { "[製造]2行目のAは入庫日が設定されていません", b => b.Orders[0][1] = "" },
            { "[製造]2行目のZは品目シートに登録のない品目です", b => b.Orders[0][2] = "Z" },
        };

        [Theory]
        [MemberData(nameof(Faults))]
        public void Run_StopsOnBadWorkbookAndWritesNoPlan(string error, Action<Book> fault)
        {
            var book = new Book();
            fault(book);
            string file = book.Save();
            // The raw bytes taken before the run are compared afterwards to show that nothing was
            // written back.
            byte[] before = File.ReadAllBytes(file);
            using (var screen = new Screen())
            {
                string message = screen.RunMrp(file);
                Assert.Contains(error, message);
                Assert.Contains("【MRP中断】エクセルデータに不備があります", message);
            }
            Assert.Equal(before, File.ReadAllBytes(file));
        }

        [Fact]
        public void Run_StopsBeforeReading_WhenSheetOrderRepeatsOrFileIsMissing()
        {
            string file = new Book().Save();
            byte[] before = File.ReadAllBytes(file);
            using (var screen = new Screen())
            {
                // NUD2 now repeats NUD1's position 1, so the run must stop before it imports any
                // items.
                screen.Get<NumericUpDown>("NUD2").Value = 1;
                string message = screen.RunMrp(file);
                Assert.StartsWith("【エラー】シートの位置情報が重複しています", message);
                Assert.DoesNotContain("[品目]取り込み開始", message);
            }
            Assert.Equal(before, File.ReadAllBytes(file));

            using (var screen = new Screen())
            {
                Assert.Contains("エクセルファイルをオープンできません", screen.RunMrp(file + ".none"));
            }
        }

        [Fact]
        public void Trial_ThirtyItemsRun()
        {
            // The 2 default items plus 28 give exactly 30, which the trial still accepts.
            string file = new Book().AddItems(28).Save();
            using (var screen = new Screen())
            {
                string message = screen.RunMrp(file);
                Assert.Contains("[品目]30件取り込み完了", message);
                Assert.Contains("[エクセル書込]完了", message);
            }
        }

        // 安全在庫を割らないよう手配し (空欄は 0)、起点より前に着手がかかる計画には MRP_Desc2 を付ける
        [Fact]
        public void Plan_KeepsSafetyStockAndMarksLateStarts()
        {
            var book = new Book();
            // A's blank safety stock must count as 0, while B keeps 6 in reserve.
            book.Items[0][6] = "";
            book.Items[1][6] = 6;
            // An issue of 2 on 01/05 against A's stock of 1 makes 1; two working days back from
            // 01/05 falls before the 01/04 start, so the order starts on 01/04 and is marked
            // urgent.
            book.Orders.Add(new object[] { "", new DateTime(2027, 1, 5), "A", "製品A", 0, 2, "受注" });
            string file = book.Save();
            using (var screen = new Screen())
            {
                screen.RunMrp(file);
            }

            var mo = Book.Read(file, 3);
            // Rows 2 and 3 hold the two given orders, so the plans start at index 3; by 01/12 A's
            // stock is used up, so all 5 must be made.
            Assert.Equal(new[] { "2027/01/04", "2027/01/05", "A", "製品A", "1", "0", "MRP計画(緊急)" }, mo[3]);
            Assert.Equal(new[] { "2027/01/08", "2027/01/12", "A", "製品A", "5", "0", "MRP計画" }, mo[4]);
            // B: 起点より前に要る A の 1 × 2 は 01/05 に出庫、在庫 3 - 2 が安全在庫 6 を割る → 10、
            // 01/11 に A の 5 × 2 = 10 を出庫 → 10
            var po = Book.Read(file, 4);
            Assert.Equal(new[] { "2027/01/04", "2027/01/05", "B", "部品B", "10", "MRP計画" }, po[1]);
            Assert.Equal(new[] { "2027/01/08", "2027/01/11", "B", "部品B", "10", "MRP計画" }, po[2]);
            var inv = Book.Read(file, 6);
            // Index 4 is 01/05 and index 10 is 01/11; each purchase of 10 lifts B back above its
            // safety stock of 6, to 11.
            Assert.Equal(new[] { "10", "2", "11" }, new[] { inv[5][4], inv[6][4], inv[7][4] });
            Assert.Equal(new[] { "10", "10", "11" }, new[] { inv[5][10], inv[6][10], inv[7][10] });
        }

        // 計画した製造オーダーが NumOfOrders (1000) に達したら、そこで製造の計画を止めて書き戻す
        [Fact]
        public void Plan_StopsManufacturingOrdersAtTheLimit()
        {
            // A は毎稼働日 1 出庫、A の子に製造品目 M0..M5 と B、M の子に B: 1 日に 7 件の製造オーダー
            var book = new Book();
            book.Days = Enumerable.Range(0, 190).Select(i => book.Start.AddDays(i)).ToList();
            book.Orders = book.Days.Where(d => d > book.Start && d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                .Select(d => new object[] { "", d, "A", "製品A", 0, 1, "受注" }).ToList();
            book.Items.AddRange(Enumerable.Range(0, 6).Select(i => new object[] { "M" + i, "", 1, "個", 0, 0, 0 }));
            book.Bom.AddRange(Enumerable.Range(0, 6).Select(i => new object[] { "A", "", "M" + i, "", 0, 1, 1, 1 }));
            book.Bom.AddRange(Enumerable.Range(0, 6).Select(i => new object[] { "M" + i, "", "B", "", 0, 1, 1, 1 }));
            string file = book.Save();
            using (var screen = new Screen())
            {
                string message = screen.RunMrp(file);
                Assert.StartsWith("■■■MRP計算が終了しました■■■", message);
                Assert.Contains("[MRP]製造品目数が制限を超えました", message);
            }
            var mo = Book.Read(file, 3);
            // One header row plus 1000 order rows, and the last of them is still a planned order.
            Assert.Equal(1001, mo.Length);
            Assert.Equal("MRP計画", mo[1000][6]);
        }

        // 日付が飛んでいれば、その前日までのカレンダーで計算を続ける
        [Fact]
        public void Calendar_GapWarnsAndPlansUpToIt()
        {
            var book = new Book();
            // Removing 01/14 leaves 01/04 to 01/13, the ten days the message reports as imported.
            book.Days.Remove(new DateTime(2027, 1, 14));
            string file = book.Save();
            using (var screen = new Screen())
            {
                string message = screen.RunMrp(file);
                Assert.Contains("【警告】日付が連続していません", message);
                Assert.Contains("[カレンダー]10件取り込み完了", message);
            }
            // The 01/12 demand lies before the gap, so its plan is still written.
            Assert.Equal("MRP計画", Book.Read(file, 3)[2][6]);
        }

        // 2 回目の計算は前回の MRP 行を読まずに置き換える: 在庫が足りるようになれば計画は消える
        [Fact]
        public void Rerun_ReplacesThePreviousPlan()
        {
            string file = new Book().Save();
            using (var screen = new Screen())
            {
                screen.RunMrp(file);
                Assert.Single(Book.Read(file, 3), r => r[6] == "MRP計画");
                using (var wb = new XLWorkbook(file))
                {
                    // Sheet 7, row 3, column 3 holds A's stock; 5 now covers the issue of 5, so
                    // the second run should plan nothing.
                    wb.Worksheet(7).Cell(3, 3).Value = 5;
                    wb.Save();
                }
                screen.RunMrp(file);
            }
            var mo = Book.Read(file, 3);
            // The given order in row 2 stays intact, while both order sheets lose every MRP row.
            Assert.Equal(new[] { "", "2027/01/12", "A", "製品A", "0", "5", "受注" }, mo[1]);
            Assert.DoesNotContain(mo.Concat(Book.Read(file, 4)), r => r.Any(v => v.Contains("MRP")));
        }
    }
}
