/*
 * Plans material requirements from an Excel workbook and writes the plan back into the same
 * workbook. On load, the form restores the sheet order, the file path and the licence state from
 * small numbered text files. It sets full mode when the stored hash matches an MD5 of some network
 * adapter's physical address. A run checks that the seven sheet positions are distinct and saves
 * them, then resets the shared arrays, counters and hashtables. Next, dataset fills them from the
 * sheets, startMRP nets demand level by level and adds planned orders, and report writes the
 * results. startMRP and report run only when dataset returns exactly 0.
 */
using ClosedXML.Excel;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace ExMrp
{
    //MRPオブジェクト
    public partial class ExMRP : Form
    {
        public ExMRP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts in trial mode with registration enabled, then switches to full mode if the stored
        /// hash matches an adapter. It then restores the workbook path and the seven sheet
        /// positions from settings files 2 and 1.
        /// </summary>
        private void ExMRP_Load(object sender, EventArgs e)
        {
            // Compares against every running process with the same name, so a count above one
            // means another instance is already open.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                Application.Exit();
            }

            //ライセンス状態取得
            TB_licence.Text = "試用版";
            BT_entry.Enabled = true;
            BT_release.Enabled = false;

            // Settings file 3 holds "licence code,hash". When the file cannot be read, ret_setting
            // returns a string of commas only, so both fields are empty strings and indexing [1]
            // still works.
            settingdata = ret_setting(3).Split(',');
            string deterndata = settingdata[1];
            TB_licensecode.Text = settingdata[0];
            TB_description2.Text = System.Configuration.ConfigurationManager.AppSettings["ML"];

            // Each adapter whose address string is longer than 10 characters is hashed and
            // compared. Any single match is enough to turn on full mode; adapters that do not
            // match change nothing.
            foreach (System.Net.NetworkInformation.NetworkInterface adapters in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapters.GetPhysicalAddress().ToString().Length > 10)
                {
                    // The fixed suffix must be identical to the one getres appends when it
                    // registers, or the hashes will never match.
                    string restr = adapters.GetPhysicalAddress().ToString() + "SALT_PLACEHOLDER";
                    byte[] bytestr = Encoding.UTF8.GetBytes(restr);
                    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                    byte[] hash = md5.ComputeHash(bytestr);

                    md5.Clear();
                    StringBuilder result = new StringBuilder();
                    foreach (byte b in hash)
                    {
                        // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 becomes
                        // a 32-character string, the same form getres stores.
                        result.Append(b.ToString("x2"));
                    }

                    // The comparison is exact and case-sensitive against the value getres wrote
                    // after a successful registration.
                    if (deterndata == result.ToString())
                    {
                        BT_entry.Enabled = false;
                        BT_release.Enabled = true;
                        ap = true;
                        TB_licence.Text = "正規版";
                    }
                }
            }
            //エクセルファイル名の読み込み
            settingdata = ret_setting(2).Split(',');
            // Settings file 2 holds only the workbook path; with no file this is an empty string.
            TB_file.Text = settingdata[0];

            settingdata = ret_setting(1).Split(',');
            // Settings file 1 lists positions in the order hinmoku, kousei, seizou, koubai, cal,
            // zaiko, hinzai, the same order BT_MRPstart writes them. An empty or non-numeric field
            // makes int.Parse throw, and every position then falls back to 1 through 7.
            try
            {
                sheet_hinmoku = int.Parse(settingdata[0]);
                sheet_kousei = int.Parse(settingdata[1]);
                sheet_seizou = int.Parse(settingdata[2]);
                sheet_koubai = int.Parse(settingdata[3]);
                sheet_cal = int.Parse(settingdata[4]);
                sheet_zaiko = int.Parse(settingdata[5]);
                sheet_hinzai = int.Parse(settingdata[6]);
            }
            catch
            {
                //不正な値の場合は、初期値をセットします
                sheet_hinmoku = 1;
                sheet_kousei = 2;
                sheet_seizou = 3;
                sheet_koubai = 4;
                sheet_cal = 5;
                sheet_zaiko = 6;
                sheet_hinzai = 7;
            }
            finally
            {
                // The designer leaves these NumericUpDown limits at their defaults (0 to 100), so
                // a stored position must lie in that range to be assigned here.
                NUD1.Value = sheet_hinmoku;
                NUD2.Value = sheet_kousei;
                NUD3.Value = sheet_seizou;
                NUD4.Value = sheet_koubai;
                NUD5.Value = sheet_cal;
                NUD6.Value = sheet_zaiko;
                NUD7.Value = sheet_hinzai;
            }
        }
        private void BT_open_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path. The text box changes only when the user
            // confirms with OK.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = TB_file.Text;
            ofd.Title = "エクセルファイルの選択";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                TB_file.Text = ofd.FileName;
            }
            ofd.Dispose();
        }

        /// <summary>
        /// Runs one full planning pass: validate the sheet order, save settings, clear state,
        /// import, plan and write the report. The buttons are disabled throughout because the work
        /// calls Application.DoEvents, which would otherwise let clicks start a second run part way
        /// through.
        /// </summary>
        private void BT_MRPstart_Click(object sender, EventArgs e)
        {
            bool IsError = false;

            button_enable(false);
            TB_LAMP.Visible = true;

            // The chosen positions become the fields that dataset and report use to pick
            // worksheets.
            sheet_hinmoku = (int)NUD1.Value;
            sheet_kousei = (int)NUD2.Value;
            sheet_seizou = (int)NUD3.Value;
            sheet_koubai = (int)NUD4.Value;
            sheet_cal = (int)NUD5.Value;
            sheet_zaiko = (int)NUD6.Value;
            sheet_hinzai = (int)NUD7.Value;
            // These six tests together cover all 21 pairs of the seven positions. Any two equal
            // positions, for example hinmoku = 2 and cal = 2, set IsError.
            if (sheet_hinmoku == sheet_kousei || sheet_hinmoku == sheet_seizou || sheet_hinmoku == sheet_koubai || sheet_hinmoku == sheet_zaiko || sheet_hinmoku == sheet_cal || sheet_hinmoku == sheet_hinzai)
            {
                IsError = true;
            }
            if (sheet_kousei == sheet_seizou || sheet_kousei == sheet_koubai || sheet_kousei == sheet_zaiko || sheet_kousei == sheet_cal || sheet_kousei == sheet_hinzai)
            {
                IsError = true;
            }
            if (sheet_seizou == sheet_koubai || sheet_seizou == sheet_zaiko || sheet_seizou == sheet_cal || sheet_seizou == sheet_hinzai)
            {
                IsError = true;
            }
            if (sheet_koubai == sheet_zaiko || sheet_koubai == sheet_cal || sheet_koubai == sheet_hinzai)
            {
                IsError = true;
            }
            if (sheet_zaiko == sheet_cal || sheet_zaiko == sheet_hinzai)
            {
                IsError = true;
            }
            if (sheet_cal == sheet_hinzai)
            {
                IsError = true;
            }

            if (IsError)
            {
                // Messages are prepended throughout, so the newest line always sits at the top of
                // TB_Message.
                TB_Message.Text = "【エラー】シートの位置情報が重複しています" + "\r\n" +
                                  TB_Message.Text;

                button_enable(true);
                BT_MRPstart.Focus();
                return;
            }

            //設定保存
            wt_setting(2, TB_file.Text);
            // Settings are saved before the import, so the chosen path and order are kept even
            // when the run fails later.
            wt_setting(1, sheet_hinmoku.ToString() +
                       "," +
                       sheet_kousei.ToString() +
                       "," +
                       sheet_seizou.ToString() +
                       "," +
                       sheet_koubai.ToString() +
                       "," +
                       sheet_cal.ToString() +
                       "," +
                       sheet_zaiko.ToString() +
                       "," +
                       sheet_hinzai.ToString());

            // These counters are the fill counts of the arrays. SEIZOU and NYUKA are also the next
            // free row in seizou and nyuka, where startMRP appends planned orders after the
            // imported ones.
            MAXLEBEL = 0;
            HINMOKU = 0;
            KOUSEI = 0;
            NYUKA = 0;
            SEIZOU = 0;
            CALENDAR = 0;

            // zaiko must start at zero because the import and startMRP only add into it with +=.
            // Values left from a previous run would double count.
            for (int h = 0; h < NumOfItem; h++)
            {
                for (int x = 0; x < z_count; x++)
                {
                    for (int cal = 0; cal < Maxcal; cal++)
                    {
                        zaiko[h, x, cal] = 0;
                    }
                }
            }

            // Empty strings rather than leftover text keep report's Length test and startMRP's
            // level comparisons from seeing rows from an earlier run.
            for (int h = 0; h < NumOfItem; h++)
            {
                for (int x = 0; x < h_count; x++)
                {
                    hinmoku[h, x] = "";
                }
            }

            for (int h = 0; h < NumOfStrct; h++)
            {
                for (int x = 0; x < k_count; x++)
                {
                    kousei[h, x] = "";
                }
            }

            for (int h = 0; h < NumOfOrders; h++)
            {
                for (int x = 0; x < s_count; x++)
                {
                    seizou[h, x] = "";
                }
            }
            for (int h = 0; h < NumOfOrders; h++)
            {
                for (int x = 0; x < n_count; x++)
                {
                    nyuka[h, x] = "";
                }
            }
            for (int h = 0; h < NumOfItem; h++)
            {
                for (int x = 0; x < i_count; x++)
                {
                    hinzai[h, x] = "";
                }
            }
            for (int h = 0; h < Maxcal; h++)
            {
                for (int x = 0; x < c_count; x++)
                {
                    cal[h, x] = "";
                }
            }

            // The import fills every table with Add, which throws on a duplicate key, so leftover
            // keys would make every row fail.
            HS_CAL_DateToSeq.Clear();
            HS_CAL_SeqToDate.Clear();
            HS_CAL_SeqToYobi.Clear();
            HS_zaiko_SeqToCode.Clear();
            HS_zaiko_CodeToSeq.Clear();
            HS_kousei.Clear();
            HS_h_name.Clear();
            HS_h_qty.Clear();
            HS_h_unit.Clear();
            HS_h_zaiko.Clear();
            HS_h_type.Clear();
            HS_h_lead.Clear();

            TB_Message.Text = "■■■処理開始■■■" + "\r\n";

            // Any nonzero code stops here, including a single failed row that only added 1.
            if (dataset() == 0)
            {
                //MRP計算開始
                startMRP();
                //帳票編集
                report();
            }
            else
            {
                TB_Message.Text = "【MRP中断】エクセルデータに不備があります" + "\r\n" +
                                  TB_Message.Text;
            }

            TB_Message.Text = "■■■MRP計算が終了しました■■■" + "\r\n" + TB_Message.Text;
            button_enable(true);
            BT_MRPstart.Focus();
            TB_LAMP.Visible = false;
        }

        /// <summary>
        /// First plans manufactured items by walking structure rows level 0 to MAXLEBEL. Then it
        /// plans items whose type is not "0" as purchases. Day index 0 of zaiko holds opening
        /// stock, so both loops start at day 1 and carry inventory forward from the day before.
        /// </summary>
        private void startMRP()
        {
            double tehai = 0;
            double lotsize = 0;
            double Required = 0;
            int thisItem = 0;
            int OldItem = 0;
            int thisCal = 0;
            int kosei_count = 0;
            string[] kosei_child;
            string kinkyu_message = "";

            TB_Message.Text = "[MRP]開始" + "\r\n" + TB_Message.Text;
            // Levels go top down so that a parent's planned receipts are pushed into its child's
            // z_out before the child's own level is processed.
            for (int j = 0; j < MAXLEBEL + 1; j++)
            {
                for (int i = 0; i < KOUSEI; i++)
                {
                    // TB_LAMP shows the current loop index as a progress counter, and DoEvents
                    // repaints it during the long loop.
                    TB_LAMP.Text = i.ToString();
                    System.Windows.Forms.Application.DoEvents();
                    if (kousei[i, k_level] != j.ToString()) { continue; }

                    thisItem = int.Parse(HS_zaiko_CodeToSeq[kousei[i, k_parent]].ToString());
                    // kosei_count is the branch number of the current parent. It resets only when
                    // the parent differs from the last processed row, so it runs 0, 1, 2 in step
                    // with the keys built in dataset only when a parent's rows are adjacent in the
                    // sheet.
                    if (thisItem != OldItem) { kosei_count = 0; }
                    for (int cal = 1; cal < Maxcal; cal++)
                    {
                        // Required holds the receipts already on this day (firm orders, or orders
                        // planned for an earlier branch of this parent) before any new order is
                        // added.
                        if (zaiko[thisItem, z_in, cal] > 0)
                        {
                            Required = zaiko[thisItem, z_in, cal];
                        }
                        else
                        {
                            Required = 0;
                        }

                        //在庫＋手配-有効在庫＝必要数
                        tehai = zaiko[thisItem, z_inv, cal - 1] + zaiko[thisItem, z_in, cal] - zaiko[thisItem, z_out, cal] - double.Parse(hinmoku[thisItem, h_safe]);

                        // A negative result is a shortfall. Example: previous inventory 10,
                        // receipts 0, issues 25, safety stock 5 gives 10 + 0 - 25 - 5 = -20.
                        if (tehai < 0)
                        {
                            //製造オーダー最大数を超えたらそこで止める
                            if (SEIZOU >= NumOfOrders)
                            {
                                TB_Message.Text = "[MRP]製造品目数が制限を超えました" + "\r\n" + TB_Message.Text;
                                // break ends only this row's day loop; later structure rows are
                                // still processed.
                                break;
                            }

                            //指定手配まるめ数量の単位に変換
                            try
                            {
                                lotsize = double.Parse(hinmoku[thisItem, h_qty]);
                            }
                            catch
                            {
                                lotsize = 1;
                            }
                            // The shortfall is rounded up to whole lots: with a shortfall of 20
                            // and a lot of 12, Ceiling(20 / 12) * 12 = 24.
                            tehai = Math.Ceiling(tehai * -1 / lotsize) * lotsize;

                            //　手配数　=　手配数量
                            zaiko[thisItem, z_in, cal] = zaiko[thisItem, z_in, cal] + tehai;

                            //　指示計画(手配計画）をリードタイムずらす
                            thisCal = cal - int.Parse(hinmoku[thisItem, h_lead]);
                            if (System.Configuration.ConfigurationManager.AppSettings["debug"] == "YES")
                            {
                                TB_Message.Text = "　　自レベル品目手配 入庫日:" + HS_CAL_SeqToDate[cal.ToString()].ToString().Replace(" 0:00:00", "") + "指示日(n日前): " + thisCal.ToString() + " 品目:" + hinmoku[thisItem, h_code] + ":" + hinmoku[thisItem, h_name] + "　手配数量:" + tehai.ToString() + "\r\n" + TB_Message.Text;
                            }
                            // When the lead time reaches before the first planning day, the
                            // release date is pinned to day 0 and the status gets the configured
                            // urgent suffix.
                            if (thisCal < 0)
                            {
                                thisCal = 0;
                                kinkyu_message = kinkyu;
                            }
                            else
                            {
                                kinkyu_message = "";
                            }

                            //　指示処理
                            seizou[SEIZOU, s_reqDt] = HS_CAL_SeqToDate[thisCal.ToString()].ToString();
                            seizou[SEIZOU, s_order] = HS_CAL_SeqToDate[cal.ToString()].ToString();
                            seizou[SEIZOU, s_code] = hinmoku[thisItem, h_code];
                            seizou[SEIZOU, s_name] = hinmoku[thisItem, h_name];
                            seizou[SEIZOU, s_qty] = tehai.ToString();
                            seizou[SEIZOU, s_ship] = "0";
                            // On import, rows whose status contains "MRP" are not read. If this
                            // configured prefix contains that text, planned orders from an earlier
                            // run are regenerated rather than read back as firm supply.
                            seizou[SEIZOU, s_status] = MRP + kinkyu_message;
                            SEIZOU++;
                        }
                        else
                        {
                            //要求数がマイナスの場合は足切り
                            tehai = 0;
                        }

                        //出来高指示処理
                        if ((tehai + Required) > 0)
                        {
                            //子構成をハッシュから引っ張ってくる
                            if (HS_kousei.ContainsKey(hinmoku[thisItem, h_code] + "-" + kosei_count.ToString()))
                            {
                                // The key is parent code, "-", and branch number; the value is
                                // "child code,child lead,quantity per parent" as built in dataset.
                                kosei_child = HS_kousei[hinmoku[thisItem, h_code] + "-" + kosei_count.ToString()].ToString().Split(',');

                                // The child is needed its own lead time before the parent's
                                // receipt. Day 0 is kept for opening stock, so the date is clamped
                                // to day 1 at the earliest.
                                thisCal = cal - int.Parse(kosei_child[1]);
                                if (thisCal < 1)
                                {
                                    thisCal = 1;
                                }
                                if (thisCal > 0)
                                {
                                    // Example: quantity per parent 0.5 and receipts of 24 add 12
                                    // to the child's issues on the need day. This is picked up
                                    // when the child's level is processed.
                                    zaiko[int.Parse(HS_zaiko_CodeToSeq[kosei_child[0]].ToString()), z_out, thisCal] = zaiko[int.Parse(HS_zaiko_CodeToSeq[kosei_child[0]].ToString()), z_out, thisCal] + double.Parse(kosei_child[2]) * (tehai + Required);
                                }
                                if (System.Configuration.ConfigurationManager.AppSettings["debug"] == "YES")
                                {
                                    TB_Message.Text = "　　子品目手配 親入庫日:" + HS_CAL_SeqToDate[cal.ToString()].ToString().Replace(" 0:00:00", "") + "  親品目+枝番:" + hinmoku[thisItem, h_code] + "-" + kosei_count.ToString() +
                                                                                    "　ハッシュ情報:" + HS_kousei[hinmoku[thisItem, h_code] + "-" + kosei_count.ToString()]?.ToString() +
                                                                                    " 子品目必要日:" + HS_CAL_SeqToDate[thisCal.ToString()].ToString().Replace(" 0:00:00", "") +
                                                                                    "  手配数量:" + (double.Parse(kosei_child[2]) * (tehai + Required)).ToString() + "\r\n" + TB_Message.Text;
                                }
                            }
                        }
                        // Projected inventory is recomputed on every day, whether or not an order
                        // was added, so the next day's netting uses current figures.
                        zaiko[thisItem, z_inv, cal] = zaiko[thisItem, z_inv, cal - 1] + zaiko[thisItem, z_in, cal] - zaiko[thisItem, z_out, cal];
                    }
                    OldItem = thisItem;
                    kosei_count++;
                }
            }

            //購買品目
            for (int i = 0; i < HINMOKU; i++)
            {
                // Purchase planning uses the same netting as above, without exploding into
                // children.
                TB_LAMP.Text = i.ToString();
                System.Windows.Forms.Application.DoEvents();
                //構成要素(製造品目)はスキップ
                if (hinmoku[i, h_type] == "0")
                {
                    // Type "0" marks a manufactured item already planned by the level loop. The
                    // order-limit check here also stops the item loop once the purchase rows are
                    // full.
                    if (NYUKA >= NumOfOrders)
                    {
                        break;
                    }
                    continue;
                }

                for (int cal = 1; cal < Maxcal; cal++)
                {
                    //在庫＋入庫-有効在庫＝不足数
                    //在庫＋手配-有効在庫＝必要数
                    tehai = zaiko[i, z_inv, cal - 1] + zaiko[i, z_in, cal] - zaiko[i, z_out, cal] - double.Parse(hinmoku[i, h_safe]);

                    //　充足
                    if (tehai < 0)
                    {
                        //購買オーダー最大数を超えたらそこで止める
                        if (NYUKA >= NumOfOrders)
                        {
                            // break leaves this item's day loop; the check after the loop then
                            // ends the whole item loop.
                            TB_Message.Text = "[MRP]購買品目数が制限を超えました" + "\r\n" + TB_Message.Text;
                            break;
                        }

                        //指定手配まるめ数量の単位に変換
                        try
                        {
                            lotsize = double.Parse(hinmoku[i, h_qty]);
                        }
                        catch
                        {
                            // The item's code is looked up by its array index in string form. The
                            // null-conditional keeps the message from throwing if the code is
                            // missing.
                            TB_Message.Text = "手配数換算数失敗(手配まるめ数=1をセット) -> " + HS_zaiko_SeqToCode[i.ToString()]?.ToString() + "\r\n" + TB_Message.Text;
                            lotsize = 1;
                        }
                        // Same lot rounding as for manufactured items: a shortfall of 7 with a lot
                        // of 5 becomes 10.
                        tehai = Math.Ceiling(tehai * -1 / lotsize) * lotsize;

                        //　手配数　=　手配数量
                        zaiko[i, z_in, cal] = zaiko[i, z_in, cal] + tehai;

                        //　指示計画(手配計画）をリードタイムずらす
                        thisCal = cal - int.Parse(hinmoku[i, h_lead]);
                        if (thisCal < 0)
                        {
                            thisCal = 0;
                            kinkyu_message = kinkyu;
                        }
                        else
                        {
                            kinkyu_message = "";
                        }
                        if (System.Configuration.ConfigurationManager.AppSettings["debug"] == "YES")
                        {
                            TB_Message.Text = "　　子品目購買発注 入庫日:" + HS_CAL_SeqToDate[cal.ToString()].ToString().Replace(" 0:00:00", "") + "  品目:" + hinmoku[i, h_code] + " " + hinmoku[i, h_name] + " 量:" + tehai.ToString() + "\r\n" + TB_Message.Text;
                        }

                        //　指示処理
                        nyuka[NYUKA, n_reqDt] = HS_CAL_SeqToDate[thisCal.ToString()].ToString();
                        nyuka[NYUKA, n_order] = HS_CAL_SeqToDate[cal.ToString()].ToString();
                        nyuka[NYUKA, n_code] = hinmoku[i, h_code];
                        nyuka[NYUKA, n_name] = hinmoku[i, h_name];
                        nyuka[NYUKA, n_qty] = tehai.ToString();
                        nyuka[NYUKA, n_status] = MRP + kinkyu_message;
                        NYUKA++;
                    }
                    // Inventory carries forward day by day whether or not an order was placed.
                    zaiko[i, z_inv, cal] = zaiko[i, z_inv, cal - 1] + zaiko[i, z_in, cal] - zaiko[i, z_out, cal];
                }
                if (NYUKA >= NumOfOrders)
                {
                    break;
                }
            }
            TB_Message.Text = "[MRP]計算完了" + "\r\n" + TB_Message.Text;
        }

        /// <summary>
        /// Excelからデータを取り込む
        /// </summary>
        /// <returns></returns>
        int dataset()
        {
            // The return code is 0 on success, rises by 1 for each row that fails, and is set to
            // 10 or raised by 10 on a fatal problem. A stage that reaches 10 returns at once. The
            // stages run items, stock, structure, calendar, manufacturing orders, purchase orders,
            // because the later stages look up codes and dates in tables filled by the earlier
            // ones.
            int retcode = 0;

            if (File.Exists(TB_file.Text) == false)
            {
                TB_Message.Text = "エクセルファイルをオープンできません" + "\r\n" +
                                  TB_Message.Text;
                return 10;
            }

            int sheetCount;
            string baseValue;

            // The finally block at the end disposes the workbook, even on the early returns inside
            // the try.
            XLWorkbook workBook = new XLWorkbook(TB_file.Text);
            try
            {
                //ユーザーが指定したシート番号をチェックを入れる
                sheetCount = workBook.Worksheets.Count;
                // Positions are 1-based worksheet positions; each must not exceed the number of
                // sheets in the book.
                if (sheetCount < sheet_hinmoku ||
                    sheetCount < sheet_kousei ||
                    sheetCount < sheet_seizou ||
                    sheetCount < sheet_koubai ||
                    sheetCount < sheet_zaiko ||
                    sheetCount < sheet_cal ||
                    sheetCount < sheet_hinzai)
                {
                    TB_Message.Text = "存在しないシート順番を指定しています" + "\r\n" +
                          TB_Message.Text;
                    retcode = 10;
                    return retcode;
                }

                TB_Message.Text = "[品目]取り込み開始" + "\r\n" +
                                  TB_Message.Text;

                //品目を取り込む
                IXLWorksheet workSheet;
                workSheet = workBook.Worksheet(sheet_hinmoku);

                // Row 1 is a header, so data starts at row 2 and lands at array index row - 2. The
                // index is tied to the sheet row, not to HINMOKU.
                int row = 2;
                // overLimit stays true only when the loop ends through its while condition.
                // Reaching an empty code cell clears it.
                bool overLimit = true;
                do
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = row.ToString();
                    // An empty code cell ends the item list.
                    if (workSheet.Cell(row, 1).Value.ToString() != "" && HINMOKU <= NumOfItem)
                    {
                        try
                        {
                            hinmoku[row - 2, h_code] = workSheet.Cell(row, 1).Value.ToString();      //品目コード
                            hinmoku[row - 2, h_name] = workSheet.Cell(row, 2).Value.ToString();      //品目名称
                            hinmoku[row - 2, h_qty] = workSheet.Cell(row, 3).Value.ToString();       //手配まるめ数量
                            hinmoku[row - 2, h_unit] = workSheet.Cell(row, 4).Value.ToString();      //手配数計算単位
                            hinmoku[row - 2, h_type] = workSheet.Cell(row, 5).Value.ToString();      //手配タイプ
                            // Lead times are rounded up to whole days, so 2.3 becomes 3.
                            hinmoku[row - 2, h_lead] = Math.Ceiling(double.Parse(workSheet.Cell(row, 6).Value.ToString())).ToString();      //リードタイム
                            // A blank safety stock becomes "0" so that startMRP can always parse
                            // it.
                            hinmoku[row - 2, h_safe] = (workSheet.Cell(row, 7).Value.ToString() == "" ? 0 : double.Parse(workSheet.Cell(row, 7).Value.ToString())).ToString();      //安全在庫(空欄は0)

                            // Add throws on a duplicate code, which makes the whole row count as
                            // failed.
                            HS_zaiko_SeqToCode.Add((row - 2).ToString(), workSheet.Cell(row, 1).Value.ToString());
                            HS_zaiko_CodeToSeq.Add(workSheet.Cell(row, 1).Value.ToString(), (row - 2).ToString());

                            HS_h_name.Add(workSheet.Cell(row, 1).Value.ToString(), workSheet.Cell(row, 2).Value.ToString());
                            HS_h_qty.Add(workSheet.Cell(row, 1).Value.ToString(), workSheet.Cell(row, 3).Value.ToString());
                            HS_h_unit.Add(workSheet.Cell(row, 1).Value.ToString(), workSheet.Cell(row, 4).Value.ToString());
                            HS_h_type.Add(workSheet.Cell(row, 1).Value.ToString(), workSheet.Cell(row, 5).Value.ToString());
                            HS_h_lead.Add(workSheet.Cell(row, 1).Value.ToString(), Math.Ceiling(double.Parse(workSheet.Cell(row, 6).Value.ToString())).ToString());
                            // Opening stock starts at 0 here and is filled from the stock sheet
                            // next.
                            zaiko[row - 2, z_inv, 0] = 0;       //在庫

                            HINMOKU++;
                        }
                        catch
                        {
                            TB_Message.Text = "[品目]" + row.ToString() + "行目のデータ取り込み失敗" + "\r\n" +
                                              TB_Message.Text;
                            retcode++;
                        }
                        finally
                        {
                            row++;
                        }
                    }
                    else
                    {
                        //品目取り込み完了
                        overLimit = false;
                        break;
                    }
                } while ((ap != false || HINMOKU <= 30));

                // In trial mode the loop condition fails once HINMOKU reaches 31. Thirty rows
                // followed by a blank row end normally; a 31st row ends here with code 10.
                if (overLimit)
                {
                    //試用版は品目数を制限する
                    TB_Message.Text = "試用版は30品目までです" + "\r\n" +
                                      TB_Message.Text;
                    retcode = 10;
                }

                TB_Message.Text = "[品目]" + HINMOKU.ToString() + "件取り込み完了" + "\r\n" +
                                  TB_Message.Text;

                if (retcode >= 10)
                {
                    //品目取り込み失敗
                    return retcode;
                }

                TB_Message.Text = "[在庫]取り込み開始" + "\r\n" +
                                  TB_Message.Text;

                //在庫を取り込む
                workSheet = workBook.Worksheet(sheet_hinzai);

                // Stock data starts at row 3: column 1 is the item code and column 3 the quantity.
                row = 3;
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = row.ToString();
                    baseValue = workSheet.Cell(row, 1).Value.ToString();
                    if (baseValue == "" || row > NumOfItem + 3)
                    {
                        break;
                    }

                    try
                    {
                        //在庫数
                        baseValue = workSheet.Cell(row, 3).Value.ToString();
                        double zaiko_lt = double.Parse(baseValue);

                        //在庫取得
                        baseValue = workSheet.Cell(row, 1).Value.ToString();
                        // A code missing from the item sheet makes the lookup return null and
                        // ToString throw. The row is then counted as failed.
                        zaiko[int.Parse(HS_zaiko_CodeToSeq[baseValue].ToString()), z_inv, 0] = zaiko_lt;
                    }
                    catch
                    {
                        TB_Message.Text = "[在庫]" + row.ToString() + "行目のデータ取り込み失敗" + "\r\n" +
                                          TB_Message.Text;
                        retcode++;
                    }
                    finally
                    {
                        row++;
                    }
                }

                // The count includes failed rows, since it is derived from the row number.
                TB_Message.Text = "[在庫]" + (row - 3).ToString() + "件取り込み完了" + "\r\n" +
                                  TB_Message.Text;

                if (retcode >= 10)
                {
                    //在庫取り込み失敗
                    return retcode;
                }

                TB_Message.Text = "[構成]取り込み開始" + "\r\n" +
                                  TB_Message.Text;

                //構成を取り込む
                workSheet = workBook.Worksheet(sheet_kousei);

                // Structure columns: 1 parent, 3 child, 5 child lead time, 7 parent standard
                // output, 8 child quantity. The stored quantity per parent is column 8 divided by
                // column 7, so 8 per output of 16 gives 0.5.
                row = 2;
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = row.ToString();
                    baseValue = workSheet.Cell(row, 1).Value.ToString();
                    if (baseValue == "" || row > NumOfStrct + 2)
                    {
                        break;
                    }

                    //親子の品目マスタの存在チェック
                    if (HS_h_name.ContainsKey(workSheet.Cell(row, 1).Value.ToString()) == false ||
                        HS_h_name.ContainsKey(workSheet.Cell(row, 3).Value.ToString()) == false)
                    {
                        // Either code being absent from the item sheet is fatal, because startMRP
                        // and the level pass both rely on these codes.
                        TB_Message.Text = "[構成]" + row.ToString() + "行目の品目は、品目シートに登録のない品目です" + "\r\n" +
                                          TB_Message.Text;
                        retcode = 10;
                        break;
                    }

                    try
                    {
                        kousei[row - 2, k_parent] = workSheet.Cell(row, 1).Value.ToString();      //親コード
                        kousei[row - 2, k_child] = workSheet.Cell(row, 3).Value.ToString();       //子コード
                        kousei[row - 2, k_lead] = Math.Ceiling(double.Parse(workSheet.Cell(row, 5).Value.ToString())).ToString();        //子リードタイム
                        // An output at or near zero is rejected before it is used as the divisor
                        // below.
                        if (double.Parse(workSheet.Cell(row, 7).Value.ToString()) < 0.0000000001)
                        {
                            TB_Message.Text = "[構成]" + row.ToString() + "行目 親品目標準出来高量が０に設定されています" + "\r\n" +
                                              TB_Message.Text;
                            retcode = 10;
                            break;
                        }
                        kousei[row - 2, k_qty] = (double.Parse(workSheet.Cell(row, 8).Value.ToString()) / double.Parse(workSheet.Cell(row, 7).Value.ToString())).ToString();            //構成数量
                        // 99 marks "level not yet known" until the level pass assigns one.
                        kousei[row - 2, k_level] = "99";    //MAXレベル
                        KOUSEI++;
                    }
                    catch
                    {
                        TB_Message.Text = "[構成]" + row.ToString() + "行目のデータ取り込み失敗" + "\r\n" +
                                          TB_Message.Text;
                        retcode++;
                    }
                    finally
                    {
                        row++;
                    }
                }

                if (retcode >= 10)
                {
                    //構成取り込み失敗
                    return retcode;
                }

                //構成を見て、その構成に現れない品目を上位と判断しレベル0上位品目とする
                for (int h = 0; h < KOUSEI; h++)
                {
                    // A row is top level (0) when its parent never appears as a child in any row;
                    // otherwise it keeps 99 for now.
                    kousei[h, k_level] = "0";
                    for (int x = 0; x < KOUSEI; x++)
                    {
                        if (kousei[h, k_parent] == kousei[x, k_child])
                        {
                            kousei[h, k_level] = "99";
                            break;
                        }
                    }
                }

                //構成の最下位レベルを見つける
                MAXLEBEL = 1;
                do
                {
                    // Each pass gives level MAXLEBEL to every row whose parent is the child of a
                    // row at the previous level. An item used at several depths is overwritten
                    // with its deepest level, so it is planned after all of its parents. Example
                    // A→B, B→C: pass 1 sets (B,C) to 1, pass 2 finds nothing, and MAXLEBEL ends at
                    // 2, one above the deepest level.
                    int max_count = 0;
                    for (int h = 0; h < KOUSEI; h++)
                    {
                        if (kousei[h, k_level] == (MAXLEBEL - 1).ToString())
                        {
                            //しらべたレベルの子品目を親とする構成に、
                            //次のレベルをセットする
                            for (int x = 0; x < KOUSEI; x++)
                            {
                                if (kousei[x, k_parent] == kousei[h, k_child])
                                {
                                    kousei[x, k_level] = MAXLEBEL.ToString();
                                    max_count++;
                                }
                            }
                        }
                    }
                    //子品目がない場合は最下層
                    if (max_count == 0) { break; }

                    MAXLEBEL++;
                } while (MAXLEBEL <= MaxLebel);

                // A cyclic structure keeps finding rows on every pass, so only the MaxLebel limit
                // ends it. It then lands here with code 10.
                if (MAXLEBEL > MaxLebel)
                {
                    TB_Message.Text = "構成階層が" + MaxLebel.ToString() + "を超えました" + "\r\n" +
                                              TB_Message.Text;
                    retcode += 10;
                }

                if (retcode >= 10)
                {
                    //構成取り込み失敗
                    return retcode;
                }

                //構成（親）ハッシュを作る
                int lv = 0;
                int ch = 0;
                // Branch keys are built in sheet order. Every row of one parent shares a level, so
                // startMRP meets them in this same order. ContainsKey stops the rescan started by
                // a parent's second and later rows from adding any keys again.
                for (lv = 0; lv <= MAXLEBEL; lv++)
                {
                    for (int h = 0; h < KOUSEI; h++)
                    {
                        ch = 0;
                        //該当レベルを見つける
                        if (kousei[h, k_level] == lv.ToString())
                        {
                            for (int x = 0; x < KOUSEI; x++)
                            {
                                if (kousei[x, k_parent] == kousei[h, k_parent])
                                {
                                    //該当品目の子品目をハッシュ化する
                                    try
                                    {
                                        if (HS_kousei.ContainsKey(kousei[h, k_parent] + "-" + ch.ToString()) == false)
                                        {
                                            HS_kousei.Add(kousei[h, k_parent] + "-" + ch.ToString(), kousei[x, k_child] + "," + kousei[x, k_lead] + "," + kousei[x, k_qty]);
                                            ch++;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }

                // With the debug setting, every branch key and every row's parent, child and level
                // are printed for checking the explosion.
                if (System.Configuration.ConfigurationManager.AppSettings["debug"] == "YES")
                {
                    TB_Message.Text = "[構成]" + "\r\n" + TB_Message.Text;
                    foreach (System.Collections.DictionaryEntry kvp in HS_kousei)
                    {
                        TB_Message.Text = "　　構成ハッシュ(キー/値):" + kvp.Key.ToString() + "/" + kvp.Value.ToString() + "\r\n" + TB_Message.Text;
                    }
                    for (int h = 0; h < KOUSEI; h++)
                    {
                        TB_Message.Text = "　　親/子/レベル:" + kousei[h, k_parent] + "/" + kousei[h, k_child] + "/" + kousei[h, k_level] + "\r\n" + TB_Message.Text;
                    }
                }

                TB_Message.Text = "[構成]" + KOUSEI.ToString() + "件取り込み完了" + "\r\n" +
                                  TB_Message.Text;

                TB_Message.Text = "[カレンダー]取り込み開始" + "\r\n" +
                                  TB_Message.Text;

                //カレンダーを取り込む
                workSheet = workBook.Worksheet(sheet_cal);

                // Cell B1 holds the planning start date and calendar rows start at row 3. Column 1
                // is the date, column 2 the weekday, and column 3 a flag where "0" marks a
                // non-working day. A date given as text with "/" is parsed; otherwise the value is
                // taken as an Excel serial number via FromOADate.
                row = 3;
                int thisSeq = -1;
                DateTime thisDay = DateTime.MinValue;
                DateTime mrpStartDay;
                string cell_value = workSheet.Cell(1, 2).Value.ToString();

                if (cell_value.IndexOf("/") > -1)
                {
                    mrpStartDay = DateTime.Parse(cell_value);
                }
                else
                {
                    mrpStartDay = DateTime.FromOADate(double.Parse(cell_value));
                }

                if (System.Configuration.ConfigurationManager.AppSettings["debug"] == "YES")
                {
                    TB_Message.Text = "MRP開始日：" + cell_value + " / " + mrpStartDay.ToString("yyyy/MM/dd") + "\r\n" + TB_Message.Text;
                }

                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = row.ToString();
                    baseValue = workSheet.Cell(row, 1).Value.ToString();
                    if (baseValue == "" || CALENDAR >= Maxcal)
                    {
                        break;
                    }

                    DateTime th_day;
                    if (baseValue.IndexOf("/") > -1)
                    {
                        th_day = DateTime.Parse(baseValue);
                    }
                    else
                    {
                        th_day = DateTime.FromOADate(double.Parse(baseValue));
                    }

                    try
                    {
                        // Continuity is checked only from the start date on, since thisDay stays
                        // MinValue until then. A gap ends the calendar with a warning but does not
                        // raise the return code.
                        if (thisDay != DateTime.MinValue)
                        {
                            if (th_day != thisDay.AddDays(1))
                            {
                                TB_Message.Text = "【警告】日付が連続していません" + "\r\n" +
                                                  TB_Message.Text;
                                break;
                            }
                            else
                            {
                                thisDay = th_day;
                            }
                        }

                        //MRPカレンダー開始を指定
                        if (mrpStartDay == th_day)
                        {
                            thisDay = mrpStartDay;
                            thisSeq = 0;
                        }

                        // Rows before the start date are skipped. From it on, every day is
                        // recorded, but only working days get sequence numbers 0, 1, 2. For
                        // example, Fri working = 0, Sat and Sun "-1", Mon = 1, so lead times count
                        // working days.
                        if (thisSeq > -1)
                        {
                            //カレンダー入力値取得
                            baseValue = workSheet.Cell(row, 1).Value.ToString();
                            if (baseValue.IndexOf("/") > -1)
                            {
                                th_day = DateTime.Parse(baseValue);
                            }
                            else
                            {
                                th_day = DateTime.FromOADate(double.Parse(baseValue));
                            }

                            cal[CALENDAR, c_date] = th_day.ToString("yyyy/MM/dd");
                            cal[CALENDAR, c_yobi] = th_day.ToString("ddd");
                            cal[CALENDAR, c_holiday] = "-1";
                            if (workSheet.Cell(row, 3).Value.ToString() != "0")
                            {
                                string wk = thisSeq.ToString();
                                HS_CAL_SeqToDate.Add(wk, th_day.ToString("yyyy/MM/dd"));
                                HS_CAL_SeqToYobi.Add(wk, workSheet.Cell(row, 2).Value);
                                HS_CAL_DateToSeq.Add(th_day.ToString("yyyy/MM/dd"), wk);
                                cal[CALENDAR, c_holiday] = wk;
                                thisSeq++;
                            }
                            if (System.Configuration.ConfigurationManager.AppSettings["debug"] == "YES")
                            {
                                TB_Message.Text = "カレンダー" + cal[CALENDAR, c_date] + " / " + cal[CALENDAR, c_yobi] + "\r\n" + TB_Message.Text;
                            }
                            CALENDAR++;
                        }
                    }
                    catch (Exception ex)
                    {
                        TB_Message.Text = "[カレンダー]" + row.ToString() + "行目:" + ex.ToString() + "\r\n" +
                                          TB_Message.Text;
                        retcode++;
                    }
                    finally
                    {
                        row++;
                    }
                }

                // No recorded day means the start date was never found in column 1.
                if (CALENDAR == 0)
                {
                    TB_Message.Text = "[カレンダー]MRP起点在庫日付がカレンダー範囲外です" + "\r\n" +
                                      TB_Message.Text;
                    retcode = 10;
                }
                else
                {
                    TB_Message.Text = "[カレンダー]" + CALENDAR.ToString() + "件取り込み完了" + "\r\n" +
                                      TB_Message.Text;
                }

                if (retcode >= 10)
                {
                    //カレンダー失敗
                    return retcode;
                }

                TB_Message.Text = "[製造]取り込み開始" + "\r\n" +
                                  TB_Message.Text;

                //製造オーダーを取り込む
                workSheet = workBook.Worksheet(sheet_seizou);

                // Manufacturing columns: 1 release date, 2 receipt date, 3 code, 4 name, 5
                // quantity, 6 issue quantity, 7 status. Rows are read up to NumOfItem rows.
                row = 2;
                DateTime ht_date = DateTime.Now;
                string fieldValue;
                int thisItem;
                int thisCal;
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = row.ToString();
                    if (workSheet.Cell(row, 3).Value.ToString() == "" || row > NumOfItem + 2)
                    {
                        break;
                    }

                    // An unknown item or a missing receipt date is fatal and stops the import.
                    if (HS_h_name.ContainsKey(workSheet.Cell(row, 3).Value.ToString()) == false)
                    {
                        TB_Message.Text = "[製造]" + row.ToString() + "行目の" + workSheet.Cell(row, 3).Value.ToString() + "は品目シートに登録のない品目です" + "\r\n" +
                                          TB_Message.Text;
                        retcode = 10;
                        break;
                    }

                    if (workSheet.Cell(row, 2).Value.ToString() == "")
                    {
                        TB_Message.Text = "[製造]" + row.ToString() + "行目の" + workSheet.Cell(row, 3).Value.ToString() + "は入庫日が設定されていません" + "\r\n" +
                                          TB_Message.Text;
                        retcode = 10;
                        break;
                    }

                    try
                    {
                        fieldValue = workSheet.Cell(row, 7).Value.ToString();
                        // Rows whose status contains "MRP" are left out, so earlier planned orders
                        // are dropped and replaced by this run. Firm orders are kept in seizou and
                        // written back by report.
                        if (fieldValue.IndexOf("MRP") < 0)
                        {
                            seizou[SEIZOU, s_status] = fieldValue;
                            baseValue = workSheet.Cell(row, 1).Value.ToString();       //指示日
                            if (baseValue == "")
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                if (baseValue.IndexOf("/") > -1)
                                {
                                    ht_date = DateTime.Parse(baseValue);
                                }
                                else
                                {
                                    ht_date = DateTime.FromOADate(double.Parse(baseValue));
                                }
                                fieldValue = ht_date.ToString("yyyy/MM/dd");
                            }
                            seizou[SEIZOU, s_reqDt] = fieldValue;

                            baseValue = workSheet.Cell(row, 2).Value.ToString();       //入庫日
                            if (baseValue.IndexOf("/") > -1)
                            {
                                ht_date = DateTime.Parse(baseValue);
                            }
                            else
                            {
                                ht_date = DateTime.FromOADate(double.Parse(baseValue));
                            }
                            fieldValue = ht_date.ToString("yyyy/MM/dd");
                            seizou[SEIZOU, s_order] = fieldValue;

                            seizou[SEIZOU, s_code] = workSheet.Cell(row, 3).Value.ToString();       //品目コード

                            if (workSheet.Cell(row, 4).Value.ToString() == "")
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                fieldValue = workSheet.Cell(row, 4).Value.ToString();
                            }
                            seizou[SEIZOU, s_name] = fieldValue;         //品目名称
                            if (workSheet.Cell(row, 5).Value.ToString() == "")
                            {
                                fieldValue = "0";
                            }
                            else
                            {
                                fieldValue = workSheet.Cell(row, 5).Value.ToString();
                            }
                            seizou[SEIZOU, s_qty] = fieldValue;         //品目数量
                            if (workSheet.Cell(row, 6).Value.ToString() == "")
                            {
                                fieldValue = "0";
                            }
                            else
                            {
                                fieldValue = workSheet.Cell(row, 6).Value.ToString();
                            }
                            seizou[SEIZOU, s_ship] = fieldValue;        //品目出庫

                            // The receipt date must be a working day inside the calendar.
                            // Otherwise the date lookup returns null, the row throws, and it is
                            // kept with a failure status.
                            thisItem = int.Parse(HS_zaiko_CodeToSeq[seizou[SEIZOU, s_code]].ToString());
                            fieldValue = ht_date.ToString("yyyy/MM/dd");
                            thisCal = int.Parse(HS_CAL_DateToSeq[fieldValue].ToString());

                            // The firm quantity becomes supply and column 6 becomes demand on the
                            // receipt day.
                            zaiko[thisItem, z_in, thisCal] = zaiko[thisItem, z_in, thisCal] + double.Parse(seizou[SEIZOU, s_qty]);
                            zaiko[thisItem, z_out, thisCal] = zaiko[thisItem, z_out, thisCal] + double.Parse(seizou[SEIZOU, s_ship]);

                            SEIZOU++;
                        }
                    }
                    catch (Exception ex)
                    {
                        TB_Message.Text = "[製造]" + row.ToString() + "行目:" + ex.ToString() + "\r\n" +
                                          TB_Message.Text;
                        // A failed row still takes an order slot and is written back with this
                        // status. The return code is unchanged, so the run continues.
                        seizou[SEIZOU, s_status] = "取込失敗";
                        SEIZOU++;
                    }
                    finally
                    {
                        row++;
                    }
                }

                TB_Message.Text = "[製造]" + SEIZOU.ToString() + "件取り込み完了" + "\r\n" +
                                  TB_Message.Text;

                if (retcode >= 10)
                {
                    //製造取り込み失敗
                    return retcode;
                }

                TB_Message.Text = "[購買]取り込み開始" + "\r\n" +
                                  TB_Message.Text;

                //購買オーダーを取り込む
                workSheet = workBook.Worksheet(sheet_koubai);

                // Purchase columns: 1 release date, 2 receipt date, 3 code, 4 name, 5 quantity, 6
                // status. The "MRP" status filter matches the one for manufacturing orders.
                row = 2;
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = row.ToString();
                    baseValue = workSheet.Cell(row, 3).Value.ToString();
                    if (baseValue == "" || row > NumOfItem + 2)
                    {
                        break;
                    }

                    try
                    {
                        fieldValue = workSheet.Cell(row, 6).Value.ToString();
                        if (fieldValue.IndexOf("MRP") < 0)
                        {
                            if (workSheet.Cell(row, 2).Value.ToString() == "")
                            {
                                TB_Message.Text = "[購買]" + row.ToString() + "行目の" + workSheet.Cell(row, 3).Value.ToString() + "は入庫日が設定されていません" + "\r\n" +
                                      TB_Message.Text;
                                retcode = 10;
                                break;
                            }

                            nyuka[NYUKA, n_status] = fieldValue;

                            baseValue = workSheet.Cell(row, 1).Value.ToString();       //指示日
                            if (baseValue == "")
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                if (baseValue.IndexOf("/") > -1)
                                {
                                    ht_date = DateTime.Parse(baseValue);
                                }
                                else
                                {
                                    ht_date = DateTime.FromOADate(double.Parse(baseValue));
                                }
                                fieldValue = ht_date.ToString("yyyy/MM/dd");
                            }
                            if (workSheet.Cell(row, 1).Value.ToString() == "")
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                fieldValue = ht_date.ToString("yyyy/MM/dd");
                            }
                            nyuka[NYUKA, n_reqDt] = fieldValue;

                            baseValue = workSheet.Cell(row, 2).Value.ToString();       //入庫日
                            if (baseValue.IndexOf("/") > -1)
                            {
                                ht_date = DateTime.Parse(baseValue);
                            }
                            else
                            {
                                ht_date = DateTime.FromOADate(double.Parse(baseValue));
                            }
                            fieldValue = ht_date.ToString("yyyy/MM/dd");
                            if (workSheet.Cell(row, 2).Value.ToString() == null)
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                fieldValue = ht_date.ToString("yyyy/MM/dd");
                            }
                            nyuka[NYUKA, n_order] = fieldValue;

                            nyuka[NYUKA, n_code] = workSheet.Cell(row, 3).Value.ToString();       //品目コード
                            if (workSheet.Cell(row, 4).Value.ToString() == null)
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                fieldValue = workSheet.Cell(row, 4).Value.ToString();
                            }
                            nyuka[NYUKA, n_name] = fieldValue;         //品目名称
                            nyuka[NYUKA, n_qty] = workSheet.Cell(row, 5).Value.ToString();         //品目数量

                            thisItem = int.Parse(HS_zaiko_CodeToSeq[nyuka[NYUKA, n_code]].ToString());
                            thisCal = int.Parse(HS_CAL_DateToSeq[ht_date.ToString("yyyy/MM/dd")].ToString());

                            // Firm purchase quantities become supply on their receipt day's
                            // working-day sequence.
                            zaiko[thisItem, z_in, thisCal] = zaiko[thisItem, z_in, thisCal] + double.Parse(nyuka[NYUKA, n_qty]);

                            NYUKA++;
                        }
                    }
                    catch
                    {
                        TB_Message.Text = "[購買]" + row.ToString() + "行目のデータ取り込み失敗" + "\r\n" +
                                          TB_Message.Text;
                        // As with manufacturing rows, the failed row keeps its slot with this
                        // status and does not raise the return code.
                        nyuka[NYUKA, n_status] = "カレンダー範囲外";
                        NYUKA++;
                    }
                    finally
                    {
                        row++;
                    }
                }
                TB_Message.Text = "[購買]" + NYUKA.ToString() + "件取り込み完了" + "\r\n" +
                                  TB_Message.Text;
            }
            catch
            {
                // Any exception not handled per row, such as an unreadable start date, stops the
                // run as fatal.
                retcode = 10;
            }
            finally
            {
                workBook.Dispose();
            }

            return retcode;
        }

        //報告書
        void report()
        {
            // Reopens the workbook by path and fills the sheet at position sheet_zaiko with a
            // day-by-day grid of receipts, issues and inventory for each item. It then rewrites
            // the manufacturing and purchase sheets from seizou and nyuka. The book is saved only
            // when no exception occurred.
            int hp_pr;
            int ht_cal;
            int thisCal;
            string[] str_reportArray;
            DateTime date1;
            string sError = "";

            TB_Message.Text = "[エクセル書込]開始" + "\r\n" +
                              TB_Message.Text;
            System.Windows.Forms.Application.DoEvents();

            XLWorkbook workBook = new XLWorkbook(TB_file.Text);

            IXLWorksheet workSheet;
            workSheet = workBook.Worksheet(sheet_zaiko);
            workSheet.RangeUsed();

            TB_Message.Text = "[エクセル書込]初期化" + "\r\n" +
                              TB_Message.Text;

            TB_LAMP.Text = "";
            System.Windows.Forms.Application.DoEvents();
            try
            {
                //セルを消去
                str_reportArray = System.Configuration.ConfigurationManager.AppSettings["report_2"].Split(',');
                // report_0 is the row offset of the date header and report_2 lists the header and
                // row labels. Rows 1 to NumOfItem*3+9 are blanked first so that a shorter item
                // list leaves no old blocks behind.
                int ho = int.Parse(System.Configuration.ConfigurationManager.AppSettings["report_0"]);
                for (int i = 1; i < NumOfItem * 3 + 10; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = i.ToString();
                    workSheet.Row(i).Value = "";
                }

                DateTime[] baseArray_date = new DateTime[Maxcal];
                string[] baseArray_yobi = new string[Maxcal];

                // Days that were not recorded keep the array defaults, so the header has exactly
                // Maxcal columns.
                for (int i = 0; i < Maxcal; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    TB_LAMP.Text = i.ToString();
                    if (DateTime.TryParse(cal[i, c_date], out date1) == true)
                    {
                        baseArray_date[i] = date1;
                        baseArray_yobi[i] = cal[i, c_yobi];
                    }
                }
                // Wrapping the array in a one-element outer array makes InsertData write it as a
                // single row across columns, starting at column 4.
                workSheet.Cell(ho + 1, 4).InsertData(new DateTime[1][] { baseArray_date });
                workSheet.Cell(ho + 2, 4).InsertData(new string[1][] { baseArray_yobi });
                workSheet.Cell(ho + 1, 1).Value = str_reportArray[0];

                // report_1 is the row offset of the first item block. Each item takes three rows
                // by array index: with an offset of 5, item 2 uses rows 12, 13 and 14 for
                // receipts, issues and inventory.
                ho = int.Parse(System.Configuration.ConfigurationManager.AppSettings["report_1"]);

                double[] baseArray1 = new double[Maxcal];
                double[] baseArray2 = new double[Maxcal];
                double[] baseArray3 = new double[Maxcal];

                double old_zai = 0;

                for (hp_pr = 0; hp_pr < NumOfItem; hp_pr++)
                {
                    TB_LAMP.Text = hp_pr.ToString();
                    System.Windows.Forms.Application.DoEvents();

                    if (hinmoku[hp_pr, h_code].Length > 0)
                    {
                        try
                        {
                            workSheet.Cell(ho + hp_pr * 3 + 1, 1).Value = hinmoku[hp_pr, h_code];
                            workSheet.Cell(ho + hp_pr * 3 + 1, 2).Value = hinmoku[hp_pr, h_name];
                            workSheet.Cell(ho + hp_pr * 3 + 1, 3).Value = str_reportArray[1];
                            workSheet.Cell(ho + hp_pr * 3 + 2, 3).Value = str_reportArray[2];
                            workSheet.Cell(ho + hp_pr * 3 + 3, 3).Value = str_reportArray[3];
                        }
                        catch (Exception ex)
                        {
                            TB_Message.Text = ex.ToString() + "\r\n" +
                                              TB_Message.Text;
                        }
                        for (ht_cal = 0; ht_cal < Maxcal; ht_cal++)
                        {
                            // A working day shows zaiko at its sequence number. A non-working day
                            // shows no receipts or issues and repeats the last working day's
                            // inventory, which is held in old_zai.
                            if (cal[ht_cal, c_holiday] != "-1")
                            {
                                if (int.TryParse(cal[ht_cal, c_holiday], out thisCal))
                                {
                                    baseArray1[ht_cal] = zaiko[hp_pr, z_in, thisCal];
                                    baseArray2[ht_cal] = zaiko[hp_pr, z_out, thisCal];
                                    baseArray3[ht_cal] = zaiko[hp_pr, z_inv, thisCal];
                                    old_zai = zaiko[hp_pr, z_inv, thisCal];
                                }
                                else
                                {
                                    old_zai = 0;
                                }
                            }
                            else
                            {
                                baseArray1[ht_cal] = 0;
                                baseArray2[ht_cal] = 0;
                                baseArray3[ht_cal] = old_zai;
                            }
                        }

                        try
                        {
                            workSheet.Cell(ho + 1 + hp_pr * 3, 4).InsertData(new double[1][] { baseArray1 });
                            workSheet.Cell(ho + 2 + hp_pr * 3, 4).InsertData(new double[1][] { baseArray2 });
                            workSheet.Cell(ho + 3 + hp_pr * 3, 4).InsertData(new double[1][] { baseArray3 });
                        }
                        catch (Exception ex)
                        {
                            TB_Message.Text = ex.ToString() + "\r\n" +
                                              TB_Message.Text;
                        }
                    }
                }

                //■製造オーダー
                workSheet = workBook.Worksheet(sheet_seizou);
                // All NumOfOrders rows are blanked before the SEIZOU rows are written from row 2.
                // Dates go out as "yyyy/MM/dd" text, which the import accepts again on the next
                // run.
                string[] str_seizou = { "", "", "", "", "", "", "" };
                for (int ii = 2; ii < NumOfOrders + 2; ii++)
                {
                    workSheet.Cell(ii, 1).InsertData(new string[1][] { str_seizou });
                }

                for (int ii = 2; ii < SEIZOU + 2; ii++)
                {
                    TB_LAMP.Text = ii.ToString();
                    workSheet.Cell(ii, 1).Value = seizou[ii - 2, s_reqDt];
                    workSheet.Cell(ii, 2).Value = seizou[ii - 2, s_order];
                    workSheet.Cell(ii, 3).Value = seizou[ii - 2, s_code];
                    workSheet.Cell(ii, 4).Value = seizou[ii - 2, s_name];
                    workSheet.Cell(ii, 5).Value = seizou[ii - 2, s_qty];
                    workSheet.Cell(ii, 6).Value = seizou[ii - 2, s_ship];
                    workSheet.Cell(ii, 7).Value = seizou[ii - 2, s_status];
                }

                //■購買オーダー
                workSheet = workBook.Worksheet(sheet_koubai);
                for (int ii = 2; ii < NumOfOrders + 2; ii++)
                {
                    workSheet.Cell(ii, 1).InsertData(new string[1][] { str_seizou });
                }

                // Imported firm purchase orders come first, followed by those planned in startMRP,
                // in creation order.
                for (int ii = 2; ii < NYUKA + 2; ii++)
                {
                    TB_LAMP.Text = ii.ToString();
                    workSheet.Cell(ii, 1).Value = nyuka[ii - 2, n_reqDt];
                    workSheet.Cell(ii, 2).Value = nyuka[ii - 2, n_order];
                    workSheet.Cell(ii, 3).Value = nyuka[ii - 2, n_code];
                    workSheet.Cell(ii, 4).Value = nyuka[ii - 2, n_name];
                    workSheet.Cell(ii, 5).Value = nyuka[ii - 2, n_qty];
                    workSheet.Cell(ii, 6).Value = nyuka[ii - 2, n_status];
                }
            }
            catch (Exception ex)
            {
                sError = ex.Message;
                TB_Message.Text = "[エクセル書込]エラーが発生しました(" + sError + ")" + "\r\n" +
                                  TB_Message.Text;
            }
            finally
            {
                //書込みに失敗したブックは保存しない
                if (sError == "")
                {
                    TB_Message.Text = "[エクセル書込]保存中" + "\r\n" +
                                      TB_Message.Text;

                    workBook.Save();

                    TB_Message.Text = "[エクセル書込]完了" + "\r\n" +
                                      TB_Message.Text;
                }
                workBook.Dispose();
            }
        }

        private void BT_exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// "E" asks the licence service to register the entered code.
        /// </summary>
        private void BT_entry_Click(object sender, EventArgs e)
        {
            getres("E", TB_licensecode.Text);
        }

        /// <summary>
        /// "R" asks the licence service to release the entered code.
        /// </summary>
        private void BT_release_Click(object sender, EventArgs e)
        {
            getres("R", TB_licensecode.Text);
        }

        /// <summary>
        /// Posts the licence code and job to the host named in setting ACT1, and retries once with
        /// ACT2 if anything throws. Success means the response text contains the code itself. If
        /// both requests fail, result stays empty and the not-found branch runs.
        /// </summary>
        private void getres(string job, string keycode)
        {
            string deterndata = "";
            if (keycode.Length < 30)
            {
                // Codes shorter than 30 characters are rejected without any request. The replace
                // stops repeated clicks from stacking the prefix.
                TB_licensecode.Text = "not found(000) : " + TB_licensecode.Text.Replace("not found(000) : ", "");
                return;
            }

            Encoding enc = Encoding.GetEncoding("utf-8");
            string postString = "licensekey=" + HttpUtility.UrlEncode(keycode, enc) + "&job=" + HttpUtility.UrlEncode(job, enc) + "&token=" + HttpUtility.UrlEncode("TOKEN_PLACEHOLDER", enc);
            // UrlEncode escapes every non-ASCII character, so ASCII encoding keeps all of the
            // body.
            byte[] postDataBytes = System.Text.Encoding.ASCII.GetBytes(postString);

            string url = "https://" + System.Configuration.ConfigurationManager.AppSettings["ACT1"];
            string result = "";
            try
            {
                WebRequest req = WebRequest.Create(url);
                req.Method = "POST";
                req.ContentLength = postDataBytes.Length;
                req.ContentType = "application/x-www-form-urlencoded";

                // PostするDataを取得
                Stream reqStream = req.GetRequestStream();

                // POST送信
                reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                reqStream.Close();

                // レスポンスを取得
                StreamReader myReader = new StreamReader(req.GetResponse().GetResponseStream(), enc);
                result = myReader.ReadToEnd();
                myReader.Close();
            }
            catch
            {
                url = "https://" + System.Configuration.ConfigurationManager.AppSettings["ACT2"];
                try
                {
                    WebRequest req = WebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentLength = postDataBytes.Length;
                    req.ContentType = "application/x-www-form-urlencoded";


                    // PostするDataを取得
                    Stream reqStream = req.GetRequestStream();

                    // POST送信
                    reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                    reqStream.Close();

                    // レスポンスを取得
                    StreamReader myReader = new StreamReader(req.GetResponse().GetResponseStream(), enc);
                    result = myReader.ReadToEnd();
                    myReader.Close();
                }
                catch
                {
                }
            }

            if (result.IndexOf(keycode) > -1)
            {
                if (job == "E")
                {
                    // Only the first adapter with an address longer than 10 characters is hashed.
                    // Load accepts a match on any adapter, so this one must still be present then.
                    foreach (System.Net.NetworkInformation.NetworkInterface adapters in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (adapters.GetPhysicalAddress().ToString().Length > 10)
                        {
                            string restr = adapters.GetPhysicalAddress().ToString() + "SALT_PLACEHOLDER";
                            byte[] bytestr = Encoding.UTF8.GetBytes(restr);
                            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                            byte[] hash = md5.ComputeHash(bytestr);

                            md5.Clear();
                            StringBuilder result2 = new StringBuilder();
                            foreach (byte b in hash)
                            {
                                result2.Append(b.ToString("x2"));
                            }

                            deterndata = result2.ToString();

                            break;
                        }
                    }
                    // Settings file 3 then holds "code,hash", which ExMRP_Load reads back at the
                    // next start.
                    wt_setting(3, TB_licensecode.Text.ToString() + "," + deterndata);

                    BT_entry.Enabled = false;
                    BT_release.Enabled = true;
                    TB_licence.Text = "正規版";
                    ap = true;
                }
                else
                {
                    TB_licence.Text = "試用版";
                    TB_licensecode.Text = "";
                    BT_entry.Enabled = true;
                    BT_release.Enabled = false;
                    ap = false;
                    // Writing "," leaves two empty fields, so ExMRP_Load can still read index 1
                    // and stays in trial mode.
                    wt_setting(3, ","); //ライセンスコード,認証データを消去する
                }
            }
            else
            {
                // The code stays in the box with this prefix so it can be corrected and sent
                // again.
                TB_licensecode.Text = "not found(002):" + keycode;
                BT_entry.Enabled = true;
                BT_release.Enabled = false;
            }
        }

        /// <summary>
        /// Settings live as 1.txt (sheet order), 2.txt (workbook path) and 3.txt (licence) in the
        /// application's common data folder. Any read failure returns commas only, so callers that
        /// split and index the fields get empty strings instead of an exception.
        /// </summary>
        private string ret_setting(int i)
        {
            string sett = "";
            try
            {
                StreamReader sr = new StreamReader(Application.CommonAppDataPath.ToString() + @"\" + i.ToString() + ".txt", Encoding.GetEncoding("utf-8"));
                sett = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                sett = ",,,,,,,,,,,";
            }
            return sett;
        }

        private void wt_setting(int i, string settindata)
        {
            try
            {
                // Overwrites the whole file each time. A write failure is ignored, and the
                // previous value is then read back at the next start.
                File.WriteAllText(Application.CommonAppDataPath.ToString() + @"\" + i.ToString() + ".txt", settindata, Encoding.GetEncoding("utf-8"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables or re-enables every input that could start another action while a run calls
        /// DoEvents. The licence tab is included.
        /// </summary>
        private void button_enable(bool B)
        {
            BT_open.Enabled = B;
            BT_MRPstart.Enabled = B;
            BT_exit.Enabled = B;
            tabPage2.Enabled = B;
            NUD1.Enabled = B;
            NUD2.Enabled = B;
            NUD3.Enabled = B;
            NUD4.Enabled = B;
            NUD5.Enabled = B;
            NUD6.Enabled = B;
            NUD7.Enabled = B;
        }
    }
}
