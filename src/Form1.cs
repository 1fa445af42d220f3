/*
 * Turns files dropped on the window into password-encrypted .hfe files, and turns .hfe files back
 * into the originals. A drop stores paths in Form1_DragDrop. fetchFileList then expands folders
 * into fileList, picks decrypt or encrypt from the first file's extension and shows a password
 * prompt. EncryptFileList or DecryptFileList then run every entry through EncryptFile or
 * DecryptFile, sharing fileList, both progress bars and the counters. Encrypting writes two
 * encrypted 512-byte headers (the name, then timestamps and attributes) followed by separately
 * encrypted 256 KiB chunks; the sources are then overwritten by Wipe and removed by DeleteFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace DATA_LOCKER
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Expanded list of files to process. fetchFileList fills it, and the list methods remove
        /// failed entries before wiping or deleting.
        /// </summary>
        List<string> fileList;
        /// <summary>
        /// Raw paths from the last drop, files and folders mixed; only fetchFileList reads them.
        /// </summary>
        string[] inFiles;
        IniRW.IniFile ini;

        /// <summary>
        /// When true, EncryptFile gives each output a random name instead of the source name plus
        /// .hfe; it mirrors the RandFile key in Settings.ini.
        /// </summary>
        bool set_randfile;
        
        /// <summary>
        /// Empty means no password was given; fetchFileList treats an empty value after the prompt
        /// closes as a cancel.
        /// </summary>
        string input_password;

        /// <summary>
        /// Drag state for moving the window by its picture or label. dragMove is set between
        /// MouseDown and MouseUp. dragMouseOffsetUpdate asks the next MouseMove to capture where
        /// inside the window the cursor grabbed it.
        /// </summary>
        bool dragMove;
        Point dragMouseOffset;
        bool dragMouseOffsetUpdate;
        /// <summary>
        /// Height of the non-client area (title bar plus top and bottom borders), measured once in
        /// the constructor.
        /// </summary>
        int titleHeight;

        AboutSoft aboutForm;

        /// <summary>
        /// Counters for the report shown at the end of a run; zero-byte files count as processed,
        /// not failed.
        /// </summary>
        int totalFile, procFile, failFile;

        public Form1()
        {
            InitializeComponent();

            this.Text = Application.ProductName + " v" + Application.ProductVersion;
            this.MaximizeBox = false;
            // Turns off the cross-thread check on control access; the file work shown runs on the
            // UI thread through BeginInvoke.
            Control.CheckForIllegalCrossThreadCalls = false;
            pictureBox1.Image = Properties.Resources.locker;

            fileList = new List<string>();
            // Settings.ini sits in the executable's startup folder.
            ini = new IniRW.IniFile(Path.Combine(Application.StartupPath, "Settings.ini"));

            string rand = ini.IniReadValue("Setting", "RandFile");
            // A missing or empty key and "0" both mean off; any other value turns random naming
            // on.
            if ( rand == "" || rand == "0" )
            {
                set_randfile = false;
            }
            else
            {
                set_randfile = true;
            }
            // Assigning Checked may raise optionRandFile_CheckedChanged, which writes through ini,
            // so ini must exist before this line.
            optionRandFile.Checked = set_randfile;

            dragMove = false;
            dragMouseOffset = new Point();
            // Example: a 330-pixel-high window with a 286-pixel client area gives 44, which the
            // mouse-move handlers use to turn grab points into window coordinates.
            titleHeight = this.Height - this.ClientSize.Height;

            aboutForm = null;

            progressBar1.Value = 0;
            progressBar2.Value = 0;
            progressBar2.Step = 1;
            totalFile = 0;
            procFile = 0;
            failFile = 0;
     }

        private void Form1_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Returns the form to its idle look and clears the file list, password and counters.
        /// Called after each run and on every cancel or empty drop.
        /// </summary>
        public void resetAll()
        {
            fileList.Clear();
            input_password = "";
            progressBar1.Visible = false;
            progressBar1.Value = 0;
            progressBar2.Visible = false;
            progressBar2.Value = 0;
            labelMsg.TextAlign = ContentAlignment.MiddleCenter;
            labelMsg.Text = "Drag-drop files to lock it.";
            totalFile = 0;
            procFile = 0;
            failFile = 0;
        }

        /// <summary>
        /// Lets a caller outside this class store the entered password; fetchFileList reads
        /// input_password after the prompt closes.
        /// </summary>
        public void setUserInputPassword(string pass)
        {
            input_password = pass;
        }

        /// <summary>
        /// Throws rather than returning false for a path that does not exist, because
        /// File.GetAttributes does.
        /// </summary>
        public bool IsFolder(string path)
        {
            return (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
        }

        /// <summary>
        /// Overwrites a file in place before deletion, with eight passes per 128 KiB block, and
        /// shows progress on progressBar1. Each block gets all eight patterns before the next block
        /// starts, so passes are interleaved per block. Does nothing if the file does not exist.
        /// </summary>
        public void Wipe(string fileName)
        {
            int bufferLen = 131072;

            if (File.Exists(fileName))
            {
                // Clears read-only and other attributes so the file can be opened for writing.
                File.SetAttributes(fileName, FileAttributes.Normal);
                System.Security.Cryptography.RNGCryptoServiceProvider rnd = new System.Security.Cryptography.RNGCryptoServiceProvider();
                
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Write);
                long fileLen = file.Length;
                long offset = 0;

                string fn = fileName;

                // Keeps the label short: a long path shows as ".." plus its last 24 characters.
                if (fn.Length > 24)
                    fn = ".." + fn.Substring(fn.Length - 24);

                labelMsg.Text = "WipeFile: " + fn;

                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                // Progress is tracked in KiB, so a file under 1024 bytes gets a maximum of 0.
                progressBar1.Maximum = (int)(fileLen / 1024);
                

                byte[][] buf = new byte[8][];

                buf[0] = new byte[bufferLen];
                buf[1] = new byte[bufferLen];
                buf[2] = new byte[bufferLen];
                buf[3] = new byte[bufferLen];
                buf[4] = new byte[bufferLen];
                buf[5] = new byte[bufferLen];                                
                buf[6] = new byte[bufferLen];                                
                buf[7] = new byte[bufferLen];                                
                               
                // Buffers 0, 2 and 6 are random. The loop below fills 1 and 7 with 0x00, 3 with
                // 0xFF, 4 with 0x55 and 5 with 0xAA. The pass order is therefore random, zeros,
                // random, 0xFF, 0x55, 0xAA, random, zeros.
                rnd.GetBytes(buf[0]);
                rnd.GetBytes(buf[2]);
                rnd.GetBytes(buf[6]);

                for (int i = 0; i < bufferLen; i++)
                {                    
                    buf[1][i] = 0x00;
                    buf[3][i] = 0xFF;
                    buf[4][i] = 0x55;
                    buf[5][i] = 0xAA;
                    buf[7][i] = 0x00;
                }

                // Writes every full block except the last; the remaining 1 to 131072 bytes (0 for
                // an empty file) go through the tail loop below. Example: 300000 bytes writes
                // blocks at 0 and 131072, then a 37856-byte tail at 262144. Exactly 131072 bytes
                // skips this loop and writes the whole file as the tail.
                for (; offset < (fileLen - bufferLen); )
                {
                    for (int k = 0; k < buf.Length; k++)
                    {
                        // Seeks back to the same offset before each pass so all eight patterns
                        // land on the same block.
                        file.Seek(offset, SeekOrigin.Begin);
                        file.Write(buf[k], 0, bufferLen);
                        file.Flush();
                    }

                    progressBar1.Value = (int)(offset / 1024);
                    offset += bufferLen;
                    
                }

                for (int k = 0; k < buf.Length; k++)
                {
                    file.Seek(offset, SeekOrigin.Begin);
                    // Writes only the bytes left in the file, so its length does not grow.
                    file.Write(buf[k], 0, (int)(fileLen - offset));
                    file.Flush();
                }
                
                file.Close();
                progressBar1.Value = (int)(fileLen / 1024);
            }
        }

        /// <summary>
        /// Truncates the file to zero length, sets its creation, access and write times to one
        /// fixed value (each twice), and then deletes it.
        /// </summary>
        public void DeleteFile(string fileName)
        {
            // FileMode.Truncate requires the file to exist and empties it before the deletion
            // below.
            FileStream file = File.Open(fileName, FileMode.Truncate, FileAccess.Write);
            file.Flush();
            file.Close();

            DateTime date = new DateTime(1986, 7, 19, 0, 0, 0);            
            File.SetCreationTime(fileName, date);
            File.SetLastAccessTime(fileName, date);
            File.SetLastWriteTime(fileName, date);
            File.SetCreationTime(fileName, date);
            File.SetLastAccessTime(fileName, date);
            File.SetLastWriteTime(fileName, date);

            File.Delete(fileName);
        }

        /// <summary>
        /// Shows a searching message, stores the dropped paths and reveals both progress bars.
        /// DoEvents lets the label repaint before the work starts.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            labelMsg.TextAlign = ContentAlignment.MiddleCenter;
            labelMsg.Text = "Searching file...";
            Application.DoEvents();
            inFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
            progressBar1.Visible = true;
            progressBar1.Value = 0;
            progressBar2.Visible = true;
            progressBar2.Value = 0;

            labelMsg.TextAlign = ContentAlignment.MiddleLeft;
            Application.DoEvents();

            // Queues fetchFileList on the UI thread to run after this handler returns. The drop
            // therefore completes before folder expansion, the modal prompt and the long file work
            // begin.
            this.BeginInvoke(new MethodInvoker(fetchFileList));
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; for anything else Effect keeps its default of no drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {                
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Expands the dropped paths into fileList, asks for a password and starts the encrypt or
        /// decrypt run.
        /// </summary>
        private void fetchFileList()
        {
            long count = 0;
            long total = inFiles.LongLength;            

            fileList.Clear();
            
            for (int i = 0; i < total; i++)
            {
                if (IsFolder(inFiles[i]))
                {
                    try
                    {
                        // A folder adds every file in all its subfolders. If enumeration throws,
                        // the empty catch below drops that whole folder and moves on.
                        string[] list = Directory.GetFiles(inFiles[i], @"*.*", SearchOption.AllDirectories);
                        foreach (string path in list)
                        {
                            fileList.Add(path);
                            count++;
                            // Updates the label for each of the first 499 files, then only on
                            // multiples of 50 (500, 550, ...), limiting repaints on large drops.
                            if ((count % 50) == 0 || count < 500)
                            {
                                labelMsg.Text = "Fetching " + count.ToString() + " file(s).";
                            }

                        }
                    }
                    catch { }
                }
                else
                {
                    fileList.Add(inFiles[i]);
                    count++;
                    if ((count % 50) == 0 || count < 500)
                    {
                        labelMsg.Text = "Fetching " + count.ToString() + " file(s).";
                    }
                }                
            }

            // An empty drop, or folders with no readable files, returns to the idle state without
            // a prompt.
            if (fileList.Count <= 0)
            {
                resetAll();
                return;
            }

            // Cleared so that a value still empty after the dialog means no password was given.
            input_password = "";            

            // The whole list is decrypted or encrypted depending only on the extension of the
            // first file, compared case-insensitively. Every other file follows the same mode.
            if (Path.GetExtension(fileList[0]).ToLower() == ".hfe")
            {
                promptPassword frm = new promptPassword("Decrypt", this);
                // The main window is hidden while the modal prompt is open and shown again once it
                // closes.
                this.Visible = false;                
                frm.ShowDialog();                
                this.Visible = true;
                if (input_password == "")
                {
                    resetAll();
                    return;
                }
                else
                    DecryptFileList(input_password);
            }
            else
            {
                promptPassword frm = new promptPassword("Encrypt", this);
                this.Visible = false;
                frm.ShowDialog();
                this.Visible = true;
                if (input_password == "")
                {
                    resetAll();
                    return;
                }
                else
                    EncryptFileList(input_password);
            }
        }


        /// <summary>
        /// Encrypts each file, then wipes and deletes only the sources that encrypted or were
        /// empty. progressBar2 counts three steps per file: one for the encrypt attempt, then
        /// either two for a skipped failure or one each for wipe and delete. Example: 4 files with
        /// 1 failure steps 4 + 2 + 3 + 3 = 12 = 4 × 3.
        /// </summary>
        void EncryptFileList(string password)
        {
            this.TopMost = true;
            int total = fileList.Count;

            List<string> failList = new List<string>();
            failList.Clear();
            procFile = 0;
            failFile = 0;
            totalFile = fileList.Count;

            progressBar2.Maximum = fileList.Count * 3;
            for (int i = 0; i < total; i++)
            {
                try
                {
                    EncryptFile(fileList[i], password);
                    procFile++;
                }
                catch (Exception ex)
                {
                    // "Zero-byte file" comes from EncryptFile after the headers were written for
                    // an empty source, so the file counts as processed and is still wiped and
                    // deleted. Any other exception leaves the source untouched.
                    if (ex.Message != "Zero-byte file")
                    {
                        failList.Add(fileList[i]);
                        failFile++;
                    }
                    else
                    {
                        procFile++;
                    }
                }
                progressBar2.PerformStep();
            }

            // Failed sources are removed from fileList here so they are neither wiped nor deleted.
            for (int i = 0; i < failList.Count; i++)
            {
                fileList.Remove(failList[i]);
                progressBar2.PerformStep();
                progressBar2.PerformStep();
            }

            total = fileList.Count;

            for (int i = 0; i < total; i++)
            {
                Wipe(fileList[i]);
                progressBar2.PerformStep();                
            }            

            // This loop only moves progressBar1 from 0 to 200000 one value at a time; no file is
            // touched in it.
            labelMsg.Text = "Wiping data...";
            progressBar1.Value = 0;
            progressBar1.Maximum = 200000;
            for (int i = 0; i <= progressBar1.Maximum; i++)            
            {
                progressBar1.Value = i;
            }


            // Deletion starts only after every remaining source has been wiped.
            for (int i = 0; i < total; i++ )
            {
                string fn = fileList[i];
                if ( fn.Length > 24 )
                {
                    fn = ".." + fn.Substring(fn.Length - 24);
                }
                labelMsg.Text = "Deleting: " + fn;
                DeleteFile(fileList[i]);
                progressBar2.PerformStep();
            }

            MessageBox.Show("Encrypted " + procFile + " of " + totalFile + " files, " + failFile + " files skipped.", "Report",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            resetAll();
            this.TopMost = false;
        }

        /// <summary>
        /// Decrypts each .hfe file and deletes only those that decrypted or held an empty file;
        /// failed ones stay. progressBar2 counts two steps per file: the attempt, plus either the
        /// failure removal or the delete.
        /// </summary>
        void DecryptFileList(string password)
        {
            this.TopMost = true;
            int total = fileList.Count;

            List<string> failList = new List<string>();
            failList.Clear();
            procFile = 0;
            failFile = 0;
            totalFile = fileList.Count;

            progressBar2.Maximum = fileList.Count * 2;

            for (int i = 0; i < total; i++)
            {
                try
                {
                    DecryptFile(fileList[i], password);                    
                    procFile++;                    
                }
                catch ( Exception ex )
                {
                    // As with encryption, an empty original is restored as an empty file and
                    // throws "Zero-byte file". It counts as processed, so its .hfe is deleted.
                    if (ex.Message != "Zero-byte file")
                    {
                        failList.Add(fileList[i]);                        
                        failFile++;                        
                    }
                    else
                    {
                        procFile++;                        
                    }
                }
                progressBar2.PerformStep();
            }

            for (int i = 0; i < failList.Count; i++)
            {
                fileList.Remove(failList[i]);
                progressBar2.PerformStep();
            }

            // Fills progressBar1 for the deletion phase, which does not update it.
            progressBar1.Value = progressBar1.Maximum;
            total = fileList.Count;

            // Decrypted .hfe files are removed with DeleteFile but are not wiped first.
            for (int i = 0; i < total; i++)            
            {
                string fn = fileList[i];
                // Long paths show as ".." plus their last 26 characters.
                if (fn.Length > 26 )
                {
                    fn = ".." + fn.Substring(fn.Length - 26);
                }

                labelMsg.Text = "Delete: " + fn;
                DeleteFile(fileList[i]);
                progressBar2.PerformStep();                                
            }

            MessageBox.Show("Decrypted " + procFile + " of " + totalFile + " files, " + failFile + " files skipped.", "Report",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            resetAll();
            this.TopMost = false;
        }

        //
        // File Format v2
        //
        byte[] getHeader1(string path)
        {
            // Header one holds the source file name, without folder, as UTF-16 little-endian in a
            // 512-byte zero-filled block, so up to 256 code units fit. A longer name makes
            // BlockCopy throw, which EncryptFileList records as a failed file. The trailing zeros
            // are trimmed again by DecryptFile.
            byte[] b = new byte[512];
            for (int i = 0; i < 512; i++)
                b[i] = 0;

            string name = System.IO.Path.GetFileName(path);
            byte[] name_b = System.Text.Encoding.Unicode.GetBytes(name);            
            Buffer.BlockCopy(name_b, 0, b, 0, name_b.Length);

            return b;
        }

        byte[] getHeader2(string path)
        {            
            // Header two is a 512-byte block with the source's local creation, last-write and
            // last-access times and its attributes. Bytes 0-10 hold creation year, month, day,
            // hour, minute and second as 16-bit values; 12-22 hold last write, 24-34 last access
            // and 36-39 the attributes as a 32-bit value. The rest is zero, and DecryptFile reads
            // the same offsets back.
            byte[] b = new byte[512];
            byte[] temp;

            for (int i = 0; i < 512; i++)
                b[i] = 0;

            System.DateTime FileCreateTime = System.IO.File.GetCreationTime(path);
            System.DateTime FileLastWriteTime = System.IO.File.GetLastWriteTime(path);
            System.DateTime FileLastAccessTime = System.IO.File.GetLastAccessTime(path);
            System.IO.FileAttributes attr = System.IO.File.GetAttributes(path);

            // Values use BitConverter's machine byte order, which DecryptFile reads back with the
            // same converter.
            temp = BitConverter.GetBytes((UInt16)(FileCreateTime.Year));
            Buffer.BlockCopy(temp, 0, b, 0, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileCreateTime.Month));
            Buffer.BlockCopy(temp, 0, b, 2, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileCreateTime.Day));
            Buffer.BlockCopy(temp, 0, b, 4, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileCreateTime.Hour));
            Buffer.BlockCopy(temp, 0, b, 6, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileCreateTime.Minute));
            Buffer.BlockCopy(temp, 0, b, 8, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileCreateTime.Second));
            Buffer.BlockCopy(temp, 0, b, 10, temp.Length);

            temp = BitConverter.GetBytes((UInt16)(FileLastWriteTime.Year));
            Buffer.BlockCopy(temp, 0, b, 12, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastWriteTime.Month));
            Buffer.BlockCopy(temp, 0, b, 14, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastWriteTime.Day));
            Buffer.BlockCopy(temp, 0, b, 16, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastWriteTime.Hour));
            Buffer.BlockCopy(temp, 0, b, 18, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastWriteTime.Minute));
            Buffer.BlockCopy(temp, 0, b, 20, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastWriteTime.Second));
            Buffer.BlockCopy(temp, 0, b, 22, temp.Length);

            temp = BitConverter.GetBytes((UInt16)(FileLastAccessTime.Year));
            Buffer.BlockCopy(temp, 0, b, 24, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastAccessTime.Month));
            Buffer.BlockCopy(temp, 0, b, 26, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastAccessTime.Day));
            Buffer.BlockCopy(temp, 0, b, 28, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastAccessTime.Hour));
            Buffer.BlockCopy(temp, 0, b, 30, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastAccessTime.Minute));
            Buffer.BlockCopy(temp, 0, b, 32, temp.Length);
            temp = BitConverter.GetBytes((UInt16)(FileLastAccessTime.Second));
            Buffer.BlockCopy(temp, 0, b, 34, temp.Length);
            
            temp = BitConverter.GetBytes((UInt32)attr);
            Buffer.BlockCopy(temp, 0, b, 36, temp.Length);
            

            return b;
        }
        
        /// <summary>
        /// Writes the encrypted form of one file: encrypted header one, encrypted header two, then
        /// each 256 KiB chunk of the source encrypted separately with the same password. The source
        /// is only read; wiping and deleting it is left to EncryptFileList. Nothing happens if the
        /// source no longer exists.
        /// </summary>
        void EncryptFile(string path, string password)
        {            
            if (File.Exists(path))                
            {
                FileStream oFile;

                // Default naming appends .hfe to the full source name and replaces any existing
                // output, e.g. report.pdf becomes report.pdf.hfe.
                if (!set_randfile)
                {
                    if (File.Exists(path + ".hfe"))
                    {
                        File.Delete(path + ".hfe");
                    }
                    oFile = new FileStream(path + ".hfe", FileMode.Append, FileAccess.Write);
                }
                else
                {
                    // Random naming takes a name from GetRandomFileName, swaps its extension for
                    // .hfe and retries until no file of that name exists in the source's folder.
                    // The real name then survives only inside header one.
                    string name = System.IO.Path.GetRandomFileName();
                    name = System.IO.Path.GetFileNameWithoutExtension(name) + ".hfe";

                    while (File.Exists(Path.Combine(Path.GetDirectoryName(path), name)))
                    {
                        name = System.IO.Path.GetRandomFileName();
                        name = System.IO.Path.GetFileNameWithoutExtension(name) + ".hfe";
                    }

                    string newName = Path.Combine(Path.GetDirectoryName(path), name);
                    oFile = new FileStream(newName, FileMode.Append, FileAccess.Write);
                }

                
                using FileStream iFile = new FileStream(path, FileMode.Open, FileAccess.Read);
                long fsize = iFile.Length;
                long offset = 0;
                // Each full chunk is 262144 bytes. DecryptFile reads full encrypted chunks as
                // 262160 bytes, so this size and the encrypted length of a full chunk must stay in
                // step with that.
                int bufferlen = 262144;

                string shortPath = path;
                if ( shortPath.Length > 25 )
                {
                    shortPath = ".." + shortPath.Substring(shortPath.Length - 25);
                }

                labelMsg.Text = "Encrypt: " + shortPath;

                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = (int)(fsize / 1024);

                byte[] inbuf = new byte[bufferlen];
                byte[] outbuf;

                // Header One
                byte[] header1;
                header1 = getHeader1(path);
                // Header Two
                byte[] header2;
                header2 = getHeader2(path);

                // An empty result from EncryptBin counts as failure: both streams are closed, and
                // the exception sends the source to EncryptFileList's failure list.
                outbuf = Utilities.Encryption.AESEncryption.EncryptBin(header1, password);
                if (outbuf.Length == 0)
                {
                    iFile.Close();
                    oFile.Close();                    
                    throw new System.Exception("Encrypt wrong");
                }
                oFile.Write(outbuf, 0, outbuf.Length);
                oFile.Flush();
                
                outbuf = Utilities.Encryption.AESEncryption.EncryptBin(header2, password);
                if (outbuf.Length == 0)
                {
                    iFile.Close();
                    oFile.Close();
                    throw new System.Exception("Encrypt wrong");
                }
                oFile.Write(outbuf, 0, outbuf.Length);
                oFile.Flush();

                // Same block scheme as Wipe: full chunks while more than one chunk's worth
                // remains, then a tail of 1 to 262144 bytes. Example: 600000 bytes encrypts chunks
                // at 0 and 262144, then a 75712-byte tail at 524288.
                for (; offset < (fsize - bufferlen); offset += bufferlen)
                {
                    iFile.Seek(offset, SeekOrigin.Begin);
                    iFile.Read(inbuf, 0, bufferlen);
                    outbuf = Utilities.Encryption.AESEncryption.EncryptBin(inbuf, password);
                    if (outbuf.Length == 0)
                    {
                        iFile.Close();
                        oFile.Close();
                        throw new System.Exception("Encrypt wrong");
                    }                    

                    progressBar1.Value = (int)(offset / 1024);    // Update progress bar

                    oFile.Write(outbuf, 0, outbuf.Length);
                    oFile.Flush();                    
                }

                // For an empty source the tail is zero bytes.
                inbuf = new byte[fsize - offset];
                iFile.Seek(offset, SeekOrigin.Begin);
                iFile.Read(inbuf, 0, (int)(fsize - offset));

                outbuf = Utilities.Encryption.AESEncryption.EncryptBin(inbuf, password);
                // An empty tail result with fsize 0 marks a zero-byte source. The output then
                // holds only the two headers, and the special message lets the caller count it as
                // done.
                if (outbuf.Length == 0)
                {
                    iFile.Close();
                    oFile.Close();
                    if (fsize > 0)
                    {
                        throw new System.Exception("Encrypt wrong");
                    }                    
                    throw new System.Exception("Zero-byte file");
                }

                progressBar1.Value = (int)(fsize / 1024);    // Update progress bar

                oFile.Write(outbuf, 0, outbuf.Length);
                oFile.Flush();

                iFile.Close();               
                oFile.Close();              
            }
        }

        /// <summary>
        /// Reverses EncryptFile: decrypts both headers, rebuilds the original name next to the .hfe
        /// file, decrypts the chunks into it and restores the saved timestamps and attributes.
        /// Nothing happens if the .hfe file no longer exists.
        /// </summary>
        void DecryptFile(string path, string password)
        {
            if (File.Exists(path))
            {
                using FileStream iFile = new FileStream(path, FileMode.Open, FileAccess.Read);
                long fsize = iFile.Length;
                long offset = 0;



                // Parsing File Format v2
                byte[] inbuf = new byte[528];
                byte[] outbuf;

                // Each encrypted header is read as a 528-byte block, which must match EncryptBin's
                // output length for a 512-byte header; data chunks therefore start at offset 1056.
                iFile.Seek(offset, SeekOrigin.Begin);
                iFile.Read(inbuf, 0, 528);
                // Header One
                byte[] header1 = Utilities.Encryption.AESEncryption.DecryptBin(inbuf, password);
                offset += 528;

                iFile.Seek(offset, SeekOrigin.Begin);
                iFile.Read(inbuf, 0, 528);
                // Header Two
                byte[] header2 = Utilities.Encryption.AESEncryption.DecryptBin(inbuf, password);                
                offset += 528;

                // An empty decryption result for either header is reported as a wrong password.
                if (header1.Length == 0 || header2.Length == 0)
                {
                    iFile.Close();
                    throw new System.Exception("Password wrong");
                }


                // Parse Header2
                byte[] w2 = new byte[2];
                Buffer.BlockCopy(header2, 0, w2, 0, 2); // create
                // Header two is read back at the offsets getHeader2 wrote. Values that do not form
                // a valid date make the DateTime constructor throw, and the file is counted as
                // failed.
                int C_year = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 2, w2, 0, 2);
                int C_month = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 4, w2, 0, 2);
                int C_day = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 6, w2, 0, 2);
                int C_hour = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 8, w2, 0, 2);
                int C_minute = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 10, w2, 0, 2);
                int C_second = BitConverter.ToInt16(w2, 0);
                DateTime creation = new DateTime(C_year, C_month, C_day, C_hour, C_minute, C_second, 0);
                Buffer.BlockCopy(header2, 12, w2, 0, 2);   // write
                int W_year = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 14, w2, 0, 2);
                int W_month = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 16, w2, 0, 2);
                int W_day = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 18, w2, 0, 2);
                int W_hour = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 20, w2, 0, 2);
                int W_minute = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 22, w2, 0, 2);
                int W_second = BitConverter.ToInt16(w2, 0);
                DateTime modified = new DateTime(W_year, W_month, W_day, W_hour, W_minute, W_second, 0);
                Buffer.BlockCopy(header2, 24, w2, 0, 2);   // access
                int A_year = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 26, w2, 0, 2);
                int A_month = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 28, w2, 0, 2);
                int A_day = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 30, w2, 0, 2);
                int A_hour = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 32, w2, 0, 2);
                int A_minute = BitConverter.ToInt16(w2, 0);
                Buffer.BlockCopy(header2, 34, w2, 0, 2);
                int A_second = BitConverter.ToInt16(w2, 0);
                DateTime access = new DateTime(A_year, A_month, A_day, A_hour, A_minute, A_second, 0);
                byte[] attr_b = new byte[4];    // attr
                Buffer.BlockCopy(header2, 36, attr_b, 0, 4);
                System.IO.FileAttributes attr = (System.IO.FileAttributes)BitConverter.ToUInt32(attr_b, 0);

                // Parse Header1
                string filename = System.Text.Encoding.Unicode.GetString(header1).TrimEnd('\0');

                // The name from header one has its zero padding trimmed. An empty name, "." or
                // "..", or any character not allowed in a file name is rejected, which also keeps
                // the output inside the .hfe file's folder.
                if (filename.Length == 0 || filename == "." || filename == ".." ||
                    filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    iFile.Close();
                    throw new System.Exception("Password wrong");
                }

                string newname = Path.Combine(Path.GetDirectoryName(path), filename);
                int seq = 1;

                // Avoids overwriting by trying name(1).ext, name(2).ext and so on, always built
                // from the stored name: a.txt, then a(1).txt, then a(2).txt.
                while (File.Exists(newname))
                {
                    newname = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(filename) + "(" + (seq++) + ")" + Path.GetExtension(filename));
                }

                using FileStream oFile = new FileStream(newname, FileMode.Append, FileAccess.Write);



                string shortPath = path;
                if (shortPath.Length > 25)
                {
                    shortPath = ".." + shortPath.Substring(shortPath.Length - 25);
                }

                labelMsg.Text = "Decrypt: " + shortPath;

                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = (int)(fsize / 1024);

                // Full encrypted chunks are 262160 bytes; the loop runs while more than one chunk
                // remains, and the last 1 to 262160 bytes go through the tail read. Example: a
                // 264216-byte file decrypts one chunk at 1056, then a 1000-byte tail at 263216.
                inbuf = new byte[262160];
                for (; offset < (fsize - 262160); offset += 262160)
                {
                    
                    iFile.Seek(offset, SeekOrigin.Begin);
                    iFile.Read(inbuf, 0, 262160);
                    outbuf = Utilities.Encryption.AESEncryption.DecryptBin(inbuf, password);

                    if (outbuf.Length == 0)
                    {
                        iFile.Close();
                        oFile.Close();
                        throw new System.Exception("Password wrong");
                    }

                    progressBar1.Value = (int)(offset / 1024);    // Update progress bar

                    oFile.Write(outbuf, 0, outbuf.Length);
                    oFile.Flush();
                    
                }

                inbuf = new byte[fsize - offset];
                iFile.Seek(offset, SeekOrigin.Begin);
                iFile.Read(inbuf, 0, (int)(fsize - offset));

                outbuf = Utilities.Encryption.AESEncryption.DecryptBin(inbuf, password);

                // If fsize equals offset, the .hfe held only headers and the original was empty.
                // The empty output gets its times and attributes restored, and "Zero-byte file"
                // marks it done. Any other empty result means the tail did not decrypt.
                if (outbuf.Length == 0)
                {
                    iFile.Close();
                    oFile.Close();
                    if (fsize != offset)
                    {
                        throw new System.Exception("Password wrong");
                    }
                    File.SetCreationTime(newname, creation);
                    File.SetLastWriteTime(newname, modified);
                    File.SetLastAccessTime(newname, access);
                    File.SetAttributes(newname, attr);
                    throw new System.Exception("Zero-byte file");
                }

                progressBar1.Value = (int)(fsize / 1024);    // Update progress bar

                oFile.Write(outbuf, 0, outbuf.Length);
                oFile.Flush();

                // Both streams are closed before the timestamps are set, so no later write can
                // change them; attributes are applied last.
                iFile.Close();               
                oFile.Close();

                File.SetCreationTime(newname, creation);
                File.SetLastWriteTime(newname, modified);
                File.SetLastAccessTime(newname, access);
                File.SetAttributes(newname, attr);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps set_randfile and the RandFile key in Settings.ini in step with the check box,
        /// storing "1" or "0". The choice applies to the next encryption run.
        /// </summary>
        private void optionRandFile_CheckedChanged(object sender, EventArgs e)
        {
            if (optionRandFile.Checked == false)
            {
                set_randfile = false;
                ini.IniWriteValue("Setting", "RandFile", "0");
            }
            else
            {
                set_randfile = true;
                ini.IniWriteValue("Setting", "RandFile", "1");
            }
        }

        /// <summary>
        /// Reuses one AboutSoft window until clearAboutForm disposes it; a later click then creates
        /// a new one.
        /// </summary>
        private void linkAbout1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (aboutForm == null)
            {
                aboutForm = new AboutSoft(this);               
            }
            aboutForm.Show();
            aboutForm.Focus();
        }

        /// <summary>
        /// Disposes the About window and clears the field so linkAbout1_LinkClicked builds a fresh
        /// one next time.
        /// </summary>
        public void clearAboutForm()
        {
            aboutForm.Dispose();
            aboutForm = null;
        }

        // manual moving - start

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // On the first move after MouseDown, records the cursor's place relative to the
            // window's top-left corner: the point in the picture box (at 0,0 of the client area)
            // plus the non-client offsets. Each move then places the window so that point stays
            // under the cursor. Example: a grab at (10,5) with titleHeight 44 and a 2×2 3D border
            // gives an offset of (12,47).
            if (dragMove)
            {
                Point location = Cursor.Position;

                if (dragMouseOffsetUpdate)
                {
                    dragMouseOffset.X = e.X;
                    dragMouseOffset.Y = e.Y;
                    if (this.FormBorderStyle == FormBorderStyle.FixedSingle)
                    {
                        // titleHeight includes both top and bottom borders, so one border height
                        // is taken off, leaving title bar plus top border.
                        dragMouseOffset.Y +=
                            titleHeight - SystemInformation.Border3DSize.Height;
                        dragMouseOffset.X += SystemInformation.Border3DSize.Width;
                    }

                    dragMouseOffsetUpdate = false;
                }

                location.X -= dragMouseOffset.X;
                location.Y -= dragMouseOffset.Y;
                this.Location = location;
            }
        }

        private void labelMsg_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragMove)
            {
                Point location = Cursor.Position;

                if (dragMouseOffsetUpdate)
                {
                    // The label is not at the client origin, so its location is added to turn the
                    // label-relative point into a client-area point. The same non-client
                    // correction as in the picture box handler follows.
                    dragMouseOffset.X = e.X + labelMsg.Location.X;
                    dragMouseOffset.Y = e.Y + labelMsg.Location.Y;
                    if (this.FormBorderStyle == FormBorderStyle.FixedSingle)
                    {
                        dragMouseOffset.Y +=
                            titleHeight - SystemInformation.Border3DSize.Height;
                        dragMouseOffset.X += SystemInformation.Border3DSize.Width;
                    }

                    dragMouseOffsetUpdate = false;
                }

                location.X -= dragMouseOffset.X;
                location.Y -= dragMouseOffset.Y;
                this.Location = location;
            }
        }

        /// <summary>
        /// Pressing on the picture box or label arms dragMove and makes the next move recapture the
        /// grab offset.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            dragMove = true;
            dragMouseOffsetUpdate = true;
        }

        /// <summary>
        /// Releasing the button ends the move; the window stays where the last MouseMove put it.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            dragMove = false; 
        }

        private void labelMsg_MouseDown(object sender, MouseEventArgs e)
        {
            dragMove = true;
            dragMouseOffsetUpdate = true;
        }

        private void labelMsg_MouseUp(object sender, MouseEventArgs e)
        {
            dragMove = false;
        }

        //manual moving - end



    }
}
