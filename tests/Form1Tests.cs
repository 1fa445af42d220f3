using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DATA_LOCKER;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form1Tests
{
    [Fact]
    public void StartOpensTheWindow()
    {
        string exe = new Uri(typeof(Form1).Assembly.CodeBase).LocalPath;
        AppDomainSetup setup = new AppDomainSetup();
        setup.ApplicationBase = Path.GetDirectoryName(exe);
        AppDomain program = AppDomain.CreateDomain("program", null, setup);
        program.DoCallBack(CloseAtStart);
        program.ExecuteAssembly(exe);

        Assert.Equal("DATA LOCKER v2.0|True|Encrypt Filename|About|Drag-drop files to lock it.", program.GetData("start"));
        AppDomain.Unload(program);
    }

    static void CloseAtStart()
    {
        Application.Idle += (s, e) =>
        {
            if (Application.OpenForms.Count == 0)
                return;
            Form form = Application.OpenForms[0];
            AppDomain.CurrentDomain.SetData("start", form.Text + "|" + (Ui.Get<PictureBox>(form, "pictureBox1").Image != null) + "|" +
                Ui.Get<CheckBox>(form, "optionRandFile").Text + "|" + Ui.Get<LinkLabel>(form, "linkAbout1").Text + "|" +
                Ui.Get<Label>(form, "labelMsg").Text);
            form.Close();
        };
    }

    [Fact]
    public void DroppedFolderIsLockedAndDroppedHfeFilesComeBack()
    {
        string big = Ui.NewFile(Path.Combine("sub", "big.bin"), "");
        string folder = Path.GetDirectoryName(Path.GetDirectoryName(big));
        string empty = Path.Combine(folder, "empty.txt");
        File.WriteAllText(empty, "");
        byte[] data = new byte[300000];
        new Random(1).NextBytes(data);
        File.WriteAllBytes(big, data);
        DateTime written = new DateTime(2020, 5, 17, 10, 30, 45);
        File.SetLastWriteTime(big, written);

        using (Form1 form = Ui.Open())
        {
            Assert.Equal(new[] { "Encrypt", "Encrypted 2 of 2 files, 0 files skipped." }, Ui.Drop(form, new[] { folder }, "secret"));
            Assert.False(File.Exists(big) || File.Exists(empty));
            Assert.True(File.Exists(big + ".hfe") && File.Exists(empty + ".hfe"));
            Assert.NotEqual(data, File.ReadAllBytes(big + ".hfe"));

            Assert.Equal(new[] { "Decrypt", "Decrypted 2 of 2 files, 0 files skipped." }, Ui.Drop(form, new[] { big + ".hfe", empty + ".hfe" }, "secret"));
        }
        Assert.Equal(data, File.ReadAllBytes(big));
        Assert.Equal(written, File.GetLastWriteTime(big));
        Assert.Equal("", File.ReadAllText(empty));
        Assert.False(File.Exists(big + ".hfe") || File.Exists(empty + ".hfe"));
    }

    [Fact]
    public void WrongPasswordOrAFailedWriteSkipsTheFileAndKeepsIt()
    {
        string file = Ui.NewFile("note.txt", "hello");
        using (Form1 form = Ui.Open())
        {
            Directory.CreateDirectory(file + ".hfe");
            Assert.Equal(new[] { "Encrypt", "Encrypted 0 of 1 files, 1 files skipped." }, Ui.Drop(form, new[] { file }, "right"));
            Assert.Equal("hello", File.ReadAllText(file));
            Directory.Delete(file + ".hfe");

            Ui.Call(form, "EncryptFile", file, "right");
            File.Delete(file);
            byte[] locked = File.ReadAllBytes(file + ".hfe");

            Assert.Equal(new[] { "Decrypt", "Decrypted 0 of 1 files, 1 files skipped." }, Ui.Drop(form, new[] { file + ".hfe" }, "wrong"));
            Assert.Equal(locked, File.ReadAllBytes(file + ".hfe"));
            Assert.False(File.Exists(file));

            Directory.CreateDirectory(file);
            Assert.Equal(new[] { "Decrypt", "Decrypted 0 of 1 files, 1 files skipped." }, Ui.Drop(form, new[] { file + ".hfe" }, "right"));
            Assert.Equal(locked, File.ReadAllBytes(file + ".hfe"));
            Directory.Delete(file);
            Assert.Equal(new[] { "Decrypt", "Decrypted 1 of 1 files, 0 files skipped." }, Ui.Drop(form, new[] { file + ".hfe" }, "right"));
            Assert.Equal("hello", File.ReadAllText(file));
        }
    }

    [Fact]
    public void EncryptFilenameHidesTheNameAndDecryptRestoresIt()
    {
        string file = Ui.NewFile("report.doc", "hello");
        using (Form1 form = Ui.Open())
        {
            Ui.Set(form, "set_randfile", true);
            Ui.Call(form, "EncryptFile", file, "pw");
            string[] locked = Directory.GetFiles(Path.GetDirectoryName(file), "*.hfe");
            Assert.Matches(@"^[a-z0-9]{8}\.hfe$", Path.GetFileName(Assert.Single(locked)));

            Ui.Call(form, "DecryptFile", locked[0], "pw");
        }
        Assert.Equal("hello", File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "report(1).doc")));
    }

    [Fact]
    public void CancelOrEmptyPasswordChangesNothing()
    {
        string file = Ui.NewFile("note.txt", "hello");
        using (Form1 form = Ui.Open())
        {
            Assert.Equal(new[] { "Encrypt" }, Ui.Drop(form, new[] { file }, null));
            Assert.Equal(new[] { "Encrypt" }, Ui.Drop(form, new[] { file }, ""));
            Assert.Equal("Drag-drop files to lock it.", Ui.Get<Label>(form, "labelMsg").Text);
        }
        Assert.Equal("hello", File.ReadAllText(file));
        Assert.Single(Directory.GetFiles(Path.GetDirectoryName(file)));
    }

    [Fact]
    public void EncryptFilenameBoxIsKeptInSettingsIni()
    {
        string ini = Path.Combine(Application.StartupPath, "Settings.ini");
        string before = File.Exists(ini) ? File.ReadAllText(ini) : null;
        try
        {
            File.Delete(ini);
            Form1 form = new Form1();
            Ui.Get<CheckBox>(form, "optionRandFile").Checked = true;
            Assert.Contains("RandFile=1", File.ReadAllText(ini));
            Assert.True(Ui.Get<CheckBox>(new Form1(), "optionRandFile").Checked);

            Ui.Get<CheckBox>(form, "optionRandFile").Checked = false;
            Assert.Contains("RandFile=0", File.ReadAllText(ini));
            Assert.False(Ui.Get<CheckBox>(new Form1(), "optionRandFile").Checked);
        }
        finally
        {
            if (before == null)
                File.Delete(ini);
            else
                File.WriteAllText(ini, before);
        }
    }

    [Fact]
    public void AboutOpensAgainAfterItIsClosed()
    {
        using (Form1 form = Ui.Open())
        {
            Ui.Call(form, "linkAbout1_LinkClicked", null, null);
            AboutSoft first = Ui.Get<AboutSoft>(form, "aboutForm");
            Assert.True(first.Visible);
            Ui.Get<Button>(first, "buttonOK").PerformClick();
            Assert.Null(Ui.Get<AboutSoft>(form, "aboutForm"));

            Ui.Call(form, "linkAbout1_LinkClicked", null, null);
            AboutSoft second = Ui.Get<AboutSoft>(form, "aboutForm");
            Assert.NotSame(first, second);
            Assert.True(second.Visible);
            second.Close();
        }
    }

    [Fact]
    public void DraggingThePictureOrTheMessageMovesTheWindow()
    {
        using (Form1 form = Ui.Open())
        {
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0);
            foreach (string part in new[] { "pictureBox1", "labelMsg" })
            {
                Cursor.Position = new Point(300, 300);
                Ui.Call(form, part + "_MouseDown", null, at);
                Ui.Call(form, part + "_MouseMove", null, at);
                Point start = form.Location;
                Cursor.Position = new Point(340, 320);
                Ui.Call(form, part + "_MouseMove", null, at);
                Assert.Equal(new Point(start.X + 40, start.Y + 20), form.Location);

                Ui.Call(form, part + "_MouseUp", null, at);
                Cursor.Position = new Point(200, 200);
                Ui.Call(form, part + "_MouseMove", null, at);
                Assert.Equal(new Point(start.X + 40, start.Y + 20), form.Location);
            }
        }
    }
}
