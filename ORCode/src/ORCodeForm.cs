/*
 * Generates batches of QR code JPEG images, each encoding the content text, a "/" and a sequential
 * trace number, with the number printed beneath the code. The constructor loads the last used
 * inputs and the per-folder limit `filesize` from Config.ini through CommonClass, and fills the
 * account labels from a company lookup. The generate button checks the text boxes and starts `th`
 * on `makecodeEvent`. That method splits the run into folders of at most `filesize` codes and
 * calls `MakeOrCode` once per code, which builds the data and file name and hands the image to
 * `saveAsImg`. The import button fills count, start number and content from the first line of a
 * text file.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ThoughtWorks.QRCode.Codec;
using ORCode.OpenApi;
using ORCode.OpenApi.RecvEntity;
using Newtonsoft.Json;
using System.IO.Compression;
using System.Security.Cryptography;

namespace ORCode
{
    public partial class ORCodeForm : Form
    {
        /// <summary>
        /// Largest number of codes put into one folder, read from the FileSize key; makecodeEvent
        /// divides the count by it, so it must be a nonzero integer.
        /// </summary>
        public int filesize;
        
        private string m_strPathTmp = "";
        /// <summary>
        /// Set to 1 by btn_MakeOrCode_Click before the worker thread starts.
        /// </summary>
        private int flag;
        private int m_ipages = 0;
        private int m_counts = 0;
        private int m_allcounts = 0;
        private string[] m_strContents;
        private Thread th;

        public ORCodeForm()
        {
            InitializeComponent();
            // Lets makecodeEvent, which runs on th, set progressBar and lb_progress directly.
            Control.CheckForIllegalCrossThreadCalls = false;
            string fbcpath = Path.Combine(Application.StartupPath, "Config.ini");
            // The same 256-character buffer is passed for each key read below.
            StringBuilder sb = new StringBuilder(256);
            CommonClass.GetPrivateProfileString("Settings", "Length", "", sb, 256, fbcpath);
            tb_length.Text = sb.ToString();

            CommonClass.GetPrivateProfileString("Settings", "Url", "", sb, 256, fbcpath);
            tb_info.Text = sb.ToString();

            CommonClass.GetPrivateProfileString("Settings", "Num", "", sb, 256, fbcpath);
            tb_num.Text = sb.ToString();

            CommonClass.GetPrivateProfileString("Settings", "Path", "", sb, 256, fbcpath);
            tb_path.Text = sb.ToString();

            CommonClass.GetPrivateProfileString("Settings", "FileSize", "", sb, 256, fbcpath);
            // int.Parse throws when the FileSize value is not an integer, so the form cannot be
            // built without a valid one.
            filesize = int.Parse(sb.ToString());
            CompanyResult result = RequestEntity.GetCompanyInfo(CommonClass.m_ApiUrl, CommonClass.m_appKey, CommonClass.m_appSecret, CommonClass.m_userToken);
            // When the lookup returns null, both labels keep the "----" set in the designer.
            if (result != null)
            {
                lb_user.Text = "账号:" + CommonClass.m_userName;
                lb_tip.Text = "企业名称:"+result.company_name;
            }
            CommonClass.GetPrivateProfileString("Upgrade", "Versionname", "", sb, 256, fbcpath);
            string  versionname = sb.ToString();

            // The title is the fixed tool name with the Upgrade/Versionname value appended
            // directly.
            this.Text= "种子追溯二维码生成工具" + versionname;
        }

        /// <summary>
        /// Writes the same four Settings keys that MakeOrCode writes on each image, leaving
        /// FileSize untouched.
        /// </summary>
        private void btn_set_Click(object sender, EventArgs e)
        {
            string fbcpath = Path.Combine(Application.StartupPath, "Config.ini");
            CommonClass.WritePrivateProfileString("Settings", "Length", tb_length.Text, fbcpath);
            CommonClass.WritePrivateProfileString("Settings", "Path", tb_path.Text, fbcpath);
            CommonClass.WritePrivateProfileString("Settings", "Url", tb_info.Text, fbcpath);
            CommonClass.WritePrivateProfileString("Settings", "Num", tb_num.Text, fbcpath);
        }
        /// <summary>
        /// Checks the fields in a fixed order and stops at the first problem with its own message;
        /// tb_info is not checked, so empty content is accepted.
        /// </summary>
        private bool checknull()
        {
            if (tb_length.Text == "")
            {
                MessageBox.Show("请输入二维码长度");
                return false;
            }
            if (tb_count.Text == "")
            {
                MessageBox.Show("请输入生成二维码的数量");
                return false;
            }
            if (tb_num.Text == "")
            {
                MessageBox.Show("请输入追溯码");
                return false;
            }
            if (tb_path.Text == "")
            {
                MessageBox.Show("请选择保存路径");
                return false;
            }
            // MakeOrCode keeps the first 11 characters as a prefix and parses the rest as the
            // counter, so at least one more character is needed: "123456789010" gives prefix
            // "12345678901" and counter "0".
            if (tb_num.Text.Length < 12)
            {
                MessageBox.Show("追溯码开始值输入有误");
                return false;
            }

            return true;
        }

        //生成二维码
        private Boolean MakeOrCode(int size, int index, string strInfo, string beginNum, string strpath)
        {
            // Runs once per image, so Config.ini always holds the inputs of the latest run and the
            // constructor reloads them at the next start.
            string fbcpath = Path.Combine(Application.StartupPath, "Config.ini"); 
            CommonClass.WritePrivateProfileString("Settings", "Length", tb_length.Text, fbcpath);
            CommonClass.WritePrivateProfileString("Settings", "Path", tb_path.Text, fbcpath);
            CommonClass.WritePrivateProfileString("Settings", "Url", tb_info.Text, fbcpath);
            CommonClass.WritePrivateProfileString("Settings", "Num", tb_num.Text, fbcpath);
            if (Directory.Exists(strpath))
            {
                Directory.CreateDirectory(strpath);
            }
            QRCodeEncoder qrcodeEncoder = new QRCodeEncoder(); //定义二维码编码对象
            qrcodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;//定义编码模式常规方式
            qrcodeEncoder.QRCodeScale = size;  //定义二维码模块宽度
            qrcodeEncoder.QRCodeVersion = 7;  //定义版本
            qrcodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            Image image;
           
                // The first 11 characters of beginNum are a fixed prefix, and the rest is parsed
                // as an int with index added to it, padded with zeros to its width in beginNum.
                // With beginNum "123456789010005" and index 3 this gives "123456789010008".
                String data = strInfo + "/" + beginNum.Substring(0, 11) + (index + int.Parse(beginNum.Substring(11, beginNum.Length - 11))).ToString().PadLeft(beginNum.Length - 11, '0');
                // An exception from Encode or from building the file name is reported as over-long
                // content and returns false, which ends the batch in makecodeEvent.
                try
                {
                    // The file name is the trace number alone plus ".jpg", for example
                    // "123456789010008.jpg"; the using block disposes the encoded image after
                    // saveAsImg has copied it.
                    using (image = qrcodeEncoder.Encode(data))
                        if (saveAsImg(strpath, beginNum.Substring(0,11) + (index + int.Parse(beginNum.Substring(11, beginNum.Length - 11))).ToString().PadLeft(beginNum.Length - 11, '0')+ ".jpg", image))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                }
                catch (Exception e)
                {
                    MessageBox.Show("输入内容过长，请选择大于当前版本号的版本");
                    return false;
                }
                
           
        }
        //生成二维码
        private void makeCodeThread_files(string  strPathTmp,int ipages,int counts,int allcounts,string[] strContents)
        {
            Console.WriteLine("thread pages = " + ipages + " counts = " + counts + " allcount = "+ allcounts);
            int i = 0;
            i = (ipages - 1) * filesize;
            Boolean flag = false;
            for (; i < counts; i++)
            {
                if (this.flag == 1)
                {
                    flag = this.MakeOrCode(int.Parse(tb_length.Text), i, tb_info.Text, tb_num.Text, strPathTmp);
               }
                else if (this.flag == 2)
                {
                    int position = strContents[i].LastIndexOf('/');
                    flag = this.MakeOrCode(int.Parse(tb_length.Text), 0, strContents[i].Substring(0, position),strContents[i].Substring(position+1, strContents[i].Length-position-1),strPathTmp);
                }
                progressBar.Value = i+1;
                lb_progress.Text = (i + 1).ToString() + "/" + allcounts.ToString();
                lb_progress.Refresh();
                
            }
            if (i == allcounts)
            {
                if (this.flag == 1)
                {
                    MessageBox.Show("二维码保存完成");
                    lb_progress.Text = "";
                    progressBar.Value = 0;
                    progressBar.Hide();
                }   
                else if (this.flag == 2)
                {
                    int position = strContents[allcounts - 1].LastIndexOf('/');
                    tb_count.Text = allcounts.ToString();
                    tb_num.Text = strContents[allcounts - 1].Substring(position + 1, strContents[allcounts - 1].Length - position - 1);
                    tb_info.Text = strContents[allcounts - 1].Substring(0, position);
                    MessageBox.Show("二维码保存完成");
                    lb_progress.Text = "";
                    progressBar.Value = 0;
                    progressBar.Hide();
                }
            }
        }
        /// <summary>
        /// Runs on th. Codes are numbered by one global index from 0 to counts-1, so every folder
        /// continues where the previous one stopped and the progress bar counts across folders.
        /// </summary>
        private void makecodeEvent()
        {
            // btn_MakeOrCode_Click limits tb_count to nine digits, so this parse fits in an int.
            int counts = int.Parse(tb_count.Text);
            progressBar.Minimum = 0;
            progressBar.Maximum = counts;
            progressBar.Value = 0;
            // Ceiling division: 25 codes with filesize 10 give 2 full pages plus a remainder of 5,
            // so 3 pages.
            int pages = int.Parse(tb_count.Text) / filesize;
            if (int.Parse(tb_count.Text) % filesize > 0)
                pages = pages + 1;
            // A count of 0 also takes this branch and runs no iterations before the completion
            // message.
            if (pages <= 1)
            {
                // The folder is named after the first and last trace numbers it holds, built the
                // same way as in MakeOrCode. A start of "123456789010005" and 3 codes give
                // "123456789010005-123456789010007".
                string strPathTmp = Path.Combine(tb_path.Text, tb_num.Text.Substring(0, 11) + int.Parse(tb_num.Text.Substring(11, tb_num.Text.Length - 11)).ToString().PadLeft(tb_num.Text.Length - 11, '0') + "-" + tb_num.Text.Substring(0, 11) + ((counts - 1) + int.Parse(tb_num.Text.Substring(11, tb_num.Text.Length - 11))).ToString().PadLeft(tb_num.Text.Length - 11, '0'));
                for (int i = 0; i < counts; i++)
                {
                    Boolean flag = this.MakeOrCode(int.Parse(tb_length.Text), i, tb_info.Text, tb_num.Text, strPathTmp);
                    if (flag == false)
                        return;
                    progressBar.Value = i + 1;
                    lb_progress.Text = (i + 1).ToString() + "/" + counts.ToString();
                    lb_progress.Refresh();

                }
            }
            else
            {
                // Each page i covers indexes (i-1)*filesize up to i*filesize-1, except the last
                // page, which stops at counts-1.
                string  strPathTmp = tb_path.Text;
                for (int i = 1; i <= pages; i++)
                {
                    strPathTmp = tb_path.Text;
                    if (i == pages)
                    {
                        // Start "123456789010005", 25 codes, filesize 10, page 3: first index 20
                        // gives 25 and last index 24 gives 29, so the folder is
                        // "123456789010025-123456789010029".
                        strPathTmp = Path.Combine(tb_path.Text, tb_num.Text.Substring(0, 11) + ((i - 1) * filesize + int.Parse(tb_num.Text.Substring(11, tb_num.Text.Length - 11))).ToString().PadLeft(tb_num.Text.Length - 11, '0') + "-" + tb_num.Text.Substring(0, 11) + ((counts - 1) + int.Parse(tb_num.Text.Substring(11, tb_num.Text.Length - 11))).ToString().PadLeft(tb_num.Text.Length - 11, '0'));
                        for (int j =(i-1) * filesize; j < counts; j++)
                        {
                            Boolean flag = MakeOrCode(int.Parse(tb_length.Text), j, tb_info.Text, tb_num.Text, strPathTmp);
                            if (flag == false)
                                return;
                            progressBar.Value = j + 1;
                            lb_progress.Text = (j + 1).ToString() + "/" + counts.ToString();
                            lb_progress.Refresh();

                        }

                    }
                    else {

                        // With the same inputs, page 1 spans 0+5 to 9+5, giving folder
                        // "123456789010005-123456789010014".
                        strPathTmp = Path.Combine(tb_path.Text, tb_num.Text.Substring(0, 11) + ((i - 1) * filesize + int.Parse(tb_num.Text.Substring(11, tb_num.Text.Length - 11))).ToString().PadLeft(tb_num.Text.Length - 11, '0') + "-" + tb_num.Text.Substring(0, 11) + ((i*filesize - 1) + int.Parse(tb_num.Text.Substring(11, tb_num.Text.Length - 11))).ToString().PadLeft(tb_num.Text.Length - 11, '0'));
                        for (int j = (i - 1) * filesize; j < i * filesize; j++)
                        {
                            Boolean flag = MakeOrCode(int.Parse(tb_length.Text), j, tb_info.Text, tb_num.Text, strPathTmp);
                            // A failed image has shown its message and ends the whole batch, with no
                            // completion message.
                            if (flag == false)
                                return;
                            progressBar.Value = j + 1;
                            lb_progress.Text = (j + 1).ToString() + "/" + counts.ToString();
                            lb_progress.Refresh();

                        }
                        // Writes the finished page number to the console only.
                        Console.WriteLine("start " + i);

                    }
                 
                }
            }
            // Reached only when every image was saved, since any failure returned early; the bar
            // is reset and hidden for the next run.
            MessageBox.Show("二维码保存完成");
            lb_progress.Text = "";
            progressBar.Value = 0;
            progressBar.Hide();
            progressBar.Refresh();
            th.Abort();
        }
        private void btn_MakeOrCode_Click(object sender, EventArgs e)
        {
            // A click while a batch is still running starts nothing: a second thread would race
            // the first on the controls, the images and Config.ini.
            if (th != null && th.IsAlive)
                return;
            // Empty fields or a short start value show their message and start no thread.
            if (checknull() == false)
            {
                return;
            }
            try
            {
                // int.Parse sits inside the try, so a length too large for an int lands in the
                // catch and shows the out-of-range message, for example "99999999999".
                if (int.Parse(tb_length.Text) > 15)
                {
                    MessageBox.Show("生成的二维码尺寸过大,请输入1-15之间的数字");
                    return;
                }
                // Nine digits cap the count at 999999999, which keeps every later int.Parse of
                // tb_count within int range.
                if (tb_count.Text.Length > 9)
                {
                    MessageBox.Show("生成二维码的数量过大,请输入1-999999999之间的数字");
                    return;
                }
                flag = 1;
                progressBar.Show();
                progressBar.Refresh();
                // Generation runs off the UI thread so the form stays responsive while progress
                // updates arrive.
                th = new System.Threading.Thread(makecodeEvent);
                th.Start();
            }
            catch (Exception ee)
            {
                MessageBox.Show("输入的数值超范围");
            }
        }

        //保存二维码图片
        private Boolean saveAsImg(string strPath, string strFileName, Image img)
        {
            // An empty path returns false with no message, which still ends the batch in
            // makecodeEvent.
            if (strPath != "")
            {
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                try
                {
                    // Drops the last four characters, the ".jpg" extension, to get the trace
                    // number printed as the caption.
                    String tt =  strFileName.Substring(0, strFileName.Length - 4);
                    // The canvas is 50 pixels taller than the code, leaving a white band below it
                    // for the caption.
                    Bitmap bitmap = new Bitmap(img.Width, img.Height + 50);
                    Graphics g = Graphics.FromImage(bitmap);
                    // Caption size scales with the module size: a size of 5 gives a 15-point font.
                    int fontsize = int.Parse(tb_length.Text) * 3;
                    Font measureFont = new Font("宋体", fontsize);
                    SizeF sz = g.MeasureString(tt, measureFont);
                    
                    g.Clear(Color.White);
                    g.DrawImage(img, 0, 0);
                    Font font = new Font("宋体", fontsize, FontStyle.Bold);
                    Brush brush = new SolidBrush(Color.Black);
                    // When the measured caption is wider than the code, it is left out and the
                    // image is saved without text.
                    if (sz.Width <= img.Width)
                    {
                        // Centres the text with a 10-pixel allowance; with an image width of 300
                        // and text width 150 it starts at x = 70, on the top edge of the band.
                        g.DrawString(tt, font, brush, (img.Width-(sz.Width + 10)) / 2, img.Height);
                    }
                    bitmap.Save(Path.Combine(strPath, strFileName), System.Drawing.Imaging.ImageFormat.Jpeg);
                    measureFont.Dispose();
                    font.Dispose();
                    brush.Dispose();
                    g.Dispose();
                    bitmap.Dispose();
                    return true;
                }
                catch (Exception e)
                {
                    // The message box is shown from the worker thread, and false ends the batch.
                    MessageBox.Show("保存图片失败" + e.Message);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The chosen folder is written to Config.ini at once, not only when generation runs.
        /// </summary>
        private void bt_select_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                string fbcpath = Path.Combine(Application.StartupPath, "Config.ini");
                tb_path.Text = fbd.SelectedPath;
                CommonClass.WritePrivateProfileString("Settings", "Path", fbd.SelectedPath, fbcpath);
            }

        }

        /// <summary>
        /// Only the first line supplies the content and start number; the other lines are only
        /// counted, so the count equals the number of lines in the file.
        /// </summary>
        private void btn_import_Click(object sender, EventArgs e)
        {

            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = "c:\\";//注意这里写路径时要用c:\\而不是c:\                                  
                dialog.Filter = "txt files (*.txt)|*.txt";
                dialog.RestoreDirectory = true;
                dialog.FilterIndex = 1;
                //对话框
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    //path为要读取的txt文件路径   
                    StreamReader sr = new StreamReader(dialog.FileName, Encoding.Default);
                    int count = 0;
                    string line=sr.ReadLine();
                    // A blank first line is not counted, but every later line counts, blank or
                    // not.
                    if (line != "")
                    {
                       count++;
                    }
                    while (sr.ReadLine() != null)
                    { 
                      count++;
                    }
                    sr.Close();
                    // An empty file leaves line null, so this call throws and the catch shows the
                    // format message.
                    int position = line.LastIndexOf('/');

                    // For a first line "abc/123456789010005" this sets tb_num to "123456789010005"
                    // and tb_info to "abc". A line without "/" gives position -1: tb_count is set
                    // and tb_num gets the whole line before tb_info throws into the catch.
                    tb_count.Text = count.ToString(); 
                    tb_num.Text = line.Substring(position+1, line.Length-position-1);
                    tb_info.Text = line.Substring(0, position);
                }


            }
            catch (Exception ee)
            {
                MessageBox.Show("文件格式不匹配");
                return;
            }

        }
        /// <summary>
        /// Environment.Exit ends the whole process, including a batch still running on th.
        /// </summary>
        private void lb_exit_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }
        /// <summary>
        /// Accepts only the digit keys 48 to 57 and Backspace (8); marking any other character
        /// handled stops it from reaching the box.
        /// </summary>
        private void tb_length_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((TextBox)sender).Text.Length == 0 && e.KeyChar == 32)
            {
                e.Handled = true;
                return;
            }

            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same digit-and-Backspace rule to the count box, so the click handler only
        /// has to reject counts longer than nine digits.
        /// </summary>
        private void tb_count_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((TextBox)sender).Text.Length == 0 && e.KeyChar == 32)
            {
                e.Handled = true;
                return;
            }

            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closing the form ends the process, so a running background batch does not keep it alive.
        /// </summary>
        private void ORCodeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.Environment.Exit(0);
        }
	}
}
