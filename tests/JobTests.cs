/*
 * Drives the form end to end. The tests check its startup state, run MRP on the default Book and
 * verify the planned orders and inventory timeline written back, pick a workbook through the file
 * dialog, and close the window. Each test builds its own Screen and, where needed, its own saved
 * Book.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExMrp.Tests
{
    public class JobTests
    {
        [Fact]
        public void Start_ShowsTrialStateSheetOrderAndResourceText()
        {
            using (var screen = new Screen())
            {
                Assert.Equal("試用版", screen.Text("TB_licence"));
                Assert.True(screen.Get<Button>("BT_entry").Enabled);
                Assert.False(screen.Get<Button>("BT_release").Enabled);
                // The seven sheet-position boxes default to 1 through 7, the same sheet order that
                // Book.Save writes.
                Assert.Equal(new[] { 1m, 2m, 3m, 4m, 5m, 6m, 7m }, Enumerable.Range(1, 7).Select(i => screen.Get<NumericUpDown>("NUD" + i).Value));
                Assert.Contains("MRP計算開始", screen.Text("TB_Message"));
                Assert.NotNull(screen.Form.Icon);
            }
        }

        [Fact]
        public void RunMrp_WritesPlannedOrdersAndInventoryBack()
        {
            string file = new Book().Save();
            using (var screen = new Screen())
            {
                string message = screen.RunMrp(file);
                Assert.StartsWith("■■■MRP計算が終了しました■■■", message);
                Assert.DoesNotContain("エラー", message);
            }

            // 製品A: 01/12 の出庫 5 に在庫 1 → 4 を製造、着手はリードタイム 2 稼働日前
            var mo = Book.Read(file, 3);
            // Row 3 is the first row after the header and the book's own order; going back two
            // working days from Tuesday 01/12 gives 01/11, then skips the weekend to 01/08.
            Assert.Equal(new[] { "2027/01/08", "2027/01/12", "A", "製品A", "4", "0", "MRP計画" }, mo[2]);
            // 部品B: A の 4 × 2 = 8 を 01/11 に出庫、在庫 3 → 5 不足をまるめ 10 で購買
            var po = Book.Read(file, 4);
            // The purchase sheet had no data rows, so row 2 holds the first plan; a lead time of 1
            // from Monday 01/11 crosses the weekend to 01/08.
            Assert.Equal(new[] { "2027/01/08", "2027/01/11", "B", "部品B", "10", "MRP計画" }, po[1]);
            // 在庫推移: 1 行目に日付, 3 行目から品目ごとに 入庫/出庫/在庫 (01/12 は 9 日目 → 12 列)
            var inv = Book.Read(file, 6);
            Assert.Equal(new[] { "A", "製品A", "入庫" }, inv[2].Take(3));
            // Columns 1 to 3 hold code, name and label, so day 1 (01/04) is index 3 and 01/12 is
            // index 11: 4 received, 5 issued, 0 left.
            Assert.Equal(new[] { "4", "5", "0" }, new[] { inv[2][11], inv[3][11], inv[4][11] });
            // For B on 01/11 (index 10): 3 + 10 received − 8 issued = 5.
            Assert.Equal(new[] { "10", "8", "5" }, new[] { inv[5][10], inv[6][10], inv[7][10] });

            // 次の起動でファイル名が戻る
            using (var screen = new Screen())
            {
                Assert.Equal(file, screen.Text("TB_file"));
            }
        }

        [Fact]
        public void ChooseWorkbook_PutsTheChosenFileInTheFileBox()
        {
            string file = new Book().Save();
            using (var screen = new Screen())
            {
                // A Forms timer ticks on the UI thread, and the modal file dialog keeps pumping
                // messages, so the tick fires while the click below is still blocked inside the
                // dialog.
                var timer = new Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    // 開いたファイル選択ダイアログのファイル名欄に入力して「開く」を押す
                    timer.Stop();
                    // This needs the dialog to be a managed Form in OpenForms, and the only open
                    // form besides the main window.
                    var dialog = Application.OpenForms.Cast<Form>().Single(f => f != screen.Form);
                    dialog.ActiveControl.Text = file;
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                timer.Start();
                screen.Click("BT_open");
                Assert.Equal(file, screen.Text("TB_file"));
            }
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            using (var screen = new Screen())
            {
                screen.Click("BT_exit");
                Assert.DoesNotContain(screen.Form, Application.OpenForms.Cast<Form>());
            }
        }
    }
}
