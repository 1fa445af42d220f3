using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DATA_LOCKER;

// Drives Form1 the way a user does: its handlers and fields are private, so they are reached by name.
static class Ui
{
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, Members).GetValue(target);
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, Members).SetValue(target, value);
    }

    public static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    public static Form1 Open()
    {
        Form1 form = new Form1();
        form.Show();
        return form;
    }

    public static string NewFile(string name, string text)
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    // Drops the paths on the window and answers the password prompt: OK with the password, or Cancel when it is null.
    // Returns the prompt's caption and the report's text, as the user sees them.
    public static List<string> Drop(Form1 form, string[] paths, string password)
    {
        List<string> seen = new List<string>();
        HashSet<Form> answered = new HashSet<Form>();
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += (s, e) =>
        {
            List<Form> open = new List<Form>();
            foreach (Form f in Application.OpenForms)
                open.Add(f);
            foreach (Form f in open)
            {
                if (!f.Visible || !answered.Add(f))
                    continue;
                if (f is promptPassword)
                {
                    seen.Add(f.Text);
                    Get<TextBox>(f, "textPassword").Text = password ?? "";
                    Get<Button>(f, password == null ? "buttonCancel" : "buttonOK").PerformClick();
                }
                else if (f.Text == "Report")
                {
                    seen.Add(Get<string>(f, "msgbox_text"));
                    f.Close();
                }
            }
        };
        timer.Start();

        IDataObject data = new DataObject(DataFormats.FileDrop, paths);
        Call(form, "Form1_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        Label message = Get<Label>(form, "labelMsg");
        DateTime end = DateTime.Now.AddSeconds(60);
        do
        {
            Application.DoEvents();
        }
        while (message.Text != "Drag-drop files to lock it." && DateTime.Now < end);
        timer.Dispose();
        return seen;
    }
}
