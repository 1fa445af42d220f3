using System.IO;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void ReadsAndWritesKeysInTheirSectionAndKeepsOtherLines()
    {
        string path = Ui.NewFile("Settings.ini", "");
        File.Delete(path);
        IniRW.IniFile ini = new IniRW.IniFile(path);
        Assert.Equal("", ini.IniReadValue("Setting", "RandFile"));

        File.WriteAllText(path, "; kept\n[Other]\nRandFile=7\n\n[Setting]\nName=x\n");
        Assert.Equal("", ini.IniReadValue("Setting", "RandFile"));
        ini.IniWriteValue("Setting", "RandFile", "1");
        ini.IniWriteValue("Setting", "RandFile", "0");
        ini.IniWriteValue("New", "Key", "v");

        Assert.Equal("0", ini.IniReadValue("Setting", "RandFile"));
        Assert.Equal("7", ini.IniReadValue("Other", "RandFile"));
        Assert.Equal(new[] { "; kept", "[Other]", "RandFile=7", "", "[Setting]", "Name=x", "RandFile=0", "[New]", "Key=v" }, File.ReadAllLines(path));
    }
}
