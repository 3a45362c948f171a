using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LANVANO.HDVideo.Common;
using LANVANO.HDVideo.Common.Encrypt;
using LANVANO.HDVideo.Common.Utils;
using LANVANO.HDVideo.Model;
using Xunit;

public class CommonTests
{
    static string NewFile(string name)
    {
        return Path.Combine(TestEnv.Folder, Guid.NewGuid().ToString("N"), name);
    }

    /// <summary>Runs the action with the process's local time zone set to the one named.</summary>
    static void InZone(string zone, Action action)
    {
        string old = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", zone);
        TimeZoneInfo.ClearCachedData();
        try
        {
            action();
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", old);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void TripleDesEncryptsAndDecryptsStringsAndFiles()
    {
        TripleDes des = new TripleDes("seed");
        string encrypted = des.Encrypt("Hello 123");
        Assert.NotEqual("Hello 123", encrypted);
        Assert.Equal("Hello 123", des.Decrypt(encrypted));

        string plain = NewFile("plain.txt"), secret = plain + ".des", back = plain + ".back";
        byte[] data = Encoding.UTF8.GetBytes(new string('x', 250) + "中文");
        Directory.CreateDirectory(Path.GetDirectoryName(plain));
        File.WriteAllBytes(plain, data);
        Assert.True(des.EncryptFile(plain, secret));
        Assert.NotEqual(data, File.ReadAllBytes(secret));
        Assert.True(des.DecryptFile(secret, back));
        Assert.Equal(data, File.ReadAllBytes(back));
        Assert.False(des.EncryptFile(plain + ".missing", secret));

        // A source that another reader holds open, sharing only reading, is read all the same.
        using (new FileStream(plain, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (new FileStream(secret, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            Assert.True(des.EncryptFile(plain, secret + "2"));
            Assert.True(des.DecryptFile(secret, back));
        }
    }

    [Fact]
    public void EncriptUtilHashesStringsAndFiles()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncriptUtil.GetMD5String("abc"));
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", EncriptUtil.GetSHA1String("abc"));

        string path = NewFile("hash.bin");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "abc");
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", EncriptUtil.GetFileMd5(path));
        Assert.Equal(string.Empty, EncriptUtil.GetFileMd5(path + ".missing"));
        File.WriteAllText(path, "");
        Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", EncriptUtil.GetFileMd5(path));
    }

    [Fact]
    public void FileMd5SpansSeveralReads()
    {
        string path = NewFile("large.bin");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        byte[] data = new byte[9 * 1024 * 1024 + 7];
        new Random(1).NextBytes(data);
        File.WriteAllBytes(path, data);
        string expected = string.Concat(MD5.Create().ComputeHash(data).Select(b => b.ToString("X2")));
        Assert.Equal(expected, EncriptUtil.GetFileMd5(path));
    }

    [Fact]
    public void ConvertUtilConvertsJsonTimestampsUnicodeAndTables()
    {
        string json = ConvertUtil.SerializeObject(new LoginResult { flag = true, token = "t1" });
        Assert.Equal("t1", ConvertUtil.DeserializeJsonToObject<LoginResult>(json).token);
        List<LoginResult> list = ConvertUtil.DeserializeJsonToList<LoginResult>("[{\"errorMsg\":\"a\"},{\"errorMsg\":\"b\"}]");
        Assert.Equal(new[] { "a", "b" }, list.Select(r => r.errorMsg));
        var anonymous = ConvertUtil.DeserializeAnonymousType("{\"name\":\"n\",\"count\":5}", new { name = "", count = 0 });
        Assert.Equal(5, anonymous.count);

        DateTime time = new DateTime(2020, 1, 2, 3, 4, 5);
        Assert.Equal(time, ConvertUtil.ConvertFromUnixTimestamp(ConvertUtil.ConvertToUnixTimestamp(time)));
        // 2018-06-26 08:00 UTC is 10:00 summer time in Berlin, whose offset in 1970 was one hour.
        InZone("Europe/Berlin", () =>
        {
            Assert.Equal(new DateTime(2018, 6, 26, 10, 0, 0), ConvertUtil.ConvertFromUnixTimestamp(1530000000));
            Assert.Equal(1530000000, ConvertUtil.ConvertToUnixTimestamp(new DateTime(2018, 6, 26, 10, 0, 0)));
        });
        Assert.Equal("a\\u4e2d", ConvertUtil.ToUnicodeString("a中"));
        Assert.Equal("a中", ConvertUtil.FromUnicodeString("a\\u4e2d"));

        DataTable dt = new DataTable();
        dt.Columns.Add("OjectName", typeof(string));
        dt.Columns.Add("FileSize", typeof(long));
        dt.Rows.Add("a.dll", 3L);
        dt.Rows.Add(DBNull.Value, 4L);
        IList<UpdateFile> files = ConvertUtil.ModelConvertHelper<UpdateFile>.ConvertToModel(dt);
        Assert.Equal(new long[] { 3, 4 }, files.Select(f => f.FileSize));
        Assert.Null(files[1].OjectName);
    }

    [Fact]
    public void ConvertToModelConvertsIntegerColumnsToIntProperties()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("ProcessID", typeof(long));
        dt.Rows.Add(42L);
        Assert.Equal(42, ConvertUtil.ModelConvertHelper<ProcessInfo>.ConvertToModel(dt)[0].ProcessID);
    }

    [Fact]
    public void CommonMethodConvertsEntitiesAndTimestamps()
    {
        Assert.Equal("&#65;&#20013;", CommonMethod.ConvertToUnicodeString("A中"));
        Assert.Equal("A中", CommonMethod.ConvertToString("&#65;&#20013;"));
        DateTime time = new DateTime(2021, 5, 6, 7, 8, 9);
        Assert.Equal(time, CommonMethod.ConvertFromUnixTimestamp(CommonMethod.ConvertToUnixTimestamp(time)));
        InZone("Europe/Berlin", () =>
        {
            Assert.Equal(new DateTime(2018, 6, 26, 10, 0, 0), CommonMethod.ConvertFromUnixTimestamp(1530000000));
            Assert.Equal(1530000000, CommonMethod.ConvertToUnixTimestamp(new DateTime(2018, 6, 26, 10, 0, 0)));
        });

        // Through the user32 stand-in: nothing fails, so nothing is logged.
        Form form = new Form();
        form.Show();
        TestEnv.TakeLog();
        CommonMethod.BringFormTopMost(form);
        Assert.Equal("", TestEnv.TakeLog());
        form.Close();
    }

    [Fact]
    public void CtrlUtilClearsLocksAndValidatesControls()
    {
        Form form = new Form();
        Panel panel = new Panel();
        TextBox txtCount = new TextBox { Name = "txtCount", Text = "x" };
        TextBox txtKeep = new TextBox { Name = "txtKeep", Text = "k" };
        ComboBox cbo = new ComboBox();
        cbo.Items.Add("a");
        cbo.SelectedIndex = 0;
        panel.Controls.Add(txtKeep);
        panel.Controls.Add(cbo);
        panel.Controls.Add(txtCount);
        form.Controls.Add(panel);

        CtrlUtil.ClearCtrl(form, "txtKeep");
        Assert.Equal("", txtCount.Text);
        Assert.Equal("k", txtKeep.Text);
        Assert.Equal(-1, cbo.SelectedIndex);

        CtrlUtil.InitControlState(form, true);
        Assert.True(txtKeep.ReadOnly);
        Assert.False(cbo.Enabled);

        CtrlUtil.SetCtrlValidate(txtCount, "数量", true, ValidateRule.IsPositiveInteger);
        string message = string.Empty;
        Assert.False(CtrlUtil.BeginValidate(form, ref message));
        Assert.Equal("数量 为必填项.\r\n", message);
        txtCount.Text = "0";
        message = string.Empty;
        Assert.False(CtrlUtil.BeginValidate(form, ref message));
        Assert.Equal("数量 不是正确的正整数.\r\n", message);
        txtCount.Text = "12";
        message = string.Empty;
        Assert.True(CtrlUtil.BeginValidate(form, ref message));

        DataGridView grid = new DataGridView();
        grid.Columns.Add("a", "a");
        grid.Columns.Add("b", "b");
        CtrlUtil.AutoSizeGridLastColume(grid, 1);
        Assert.Equal(DataGridViewAutoSizeColumnMode.Fill, grid.Columns[1].AutoSizeMode);
    }

    [Fact]
    public void CtrlUtilChecksOperationCodesAndCustomMessages()
    {
        TextBox txtCode = new TextBox(), txtName = new TextBox();
        Form form = new Form();
        form.Controls.Add(txtCode);
        form.Controls.Add(txtName);
        CtrlUtil.SetCtrlValidate(txtCode, "编码", false, ValidateRule.OperationCode);
        CtrlUtil.SetCtrlValidate(txtName, "名称", true, "请填写名称");

        string message = string.Empty;
        txtCode.Text = "AB-1";
        Assert.False(CtrlUtil.BeginValidate(form, ref message));
        Assert.Equal("编码 不是正确的视频编码.\r\n请填写名称\r\n", message);
        txtCode.Text = "";
        txtName.Text = "n";
        message = string.Empty;
        Assert.True(CtrlUtil.BeginValidate(form, ref message));
    }

    [Fact]
    public void ExcelUtilExportsTabSeparatedUnicodeAndReadsWithoutThrowing()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("名称");
        dt.Columns.Add("Value");
        dt.Rows.Add("手术", "3.14,'x'");
        string path = NewFile("out.csv");
        ExcelUtil.ExportTableToCSV(dt, path);
        Assert.Equal("名称\tValue\t" + Environment.NewLine + "手术\t314x\t" + Environment.NewLine, File.ReadAllText(path, Encoding.Unicode));

        ExcelUtil.ExportTableToCSV(dt, "nofolder.csv");
        Assert.False(File.Exists(Path.Combine(Environment.CurrentDirectory, "nofolder.csv")));

        // There is no OLE DB provider here: the error is logged and an empty table comes back.
        TestEnv.TakeLog();
        Assert.Empty(ExcelUtil.ReadExcel(path, "out").Columns);
        Assert.Contains("读取Excel数据出错", TestEnv.TakeLog());
    }

    [Serializable]
    public class Item
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    [Fact]
    public void XmlUtilSerializesEditsAndClones()
    {
        Item item = new Item { Name = "a", Count = 2 };
        string xml = XmlUtil.SerializeObjectToXmlString(item);
        Assert.Equal(2, XmlUtil.DeserializeXmlToOjbect<Item>(xml).Count);
        Assert.Null(XmlUtil.DeserializeXmlToOjbect<Item>("<bad"));

        string path = NewFile("item.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        XmlUtil.SerializeObjectToXmlFile(item, path);
        Assert.Equal("a", XmlUtil.DeserializeXmlFileToOjbect<Item>(path).Name);
        Assert.Equal("a", XmlUtil.ReadXmlFileData(path).Tables[0].Rows[0]["Name"]);

        XmlUtil.UpdateValue(path, "/Item/Extra/Entry", new Item { Name = "b", Count = 3 });
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        Assert.Equal("b", doc.SelectSingleNode("/Item/Extra/Item/Name").InnerText);

        // The documented forms: a predicate makes the node with its attribute, and // finds the root.
        XmlUtil.InsertValue(path, "/Item/Table[@ID='1']", new Item { Name = "t" });
        XmlUtil.InsertValue(path, "//Item/Table[@ID='1']", new Item { Name = "u" });
        doc.Load(path);
        Assert.Equal(new[] { "t", "u" }, doc.SelectNodes("/Item/Table[@ID='1']/Item/Name").Cast<XmlNode>().Select(n => n.InnerText));

        Assert.Equal("Item", XmlUtil.SerializeObjectToXmlNode(item).Name);
        XmlUtil.InsertValue(path, "/Item/List", new Item { Name = "c" });
        doc.Load(path);
        Assert.Equal("c", doc.SelectSingleNode("/Item/List/Item/Name").InnerText);

        XmlUtil.RemoveValue(path, "/Item/Extra");
        doc.Load(path);
        Assert.Null(doc.SelectSingleNode("/Item/Extra"));
        Assert.Throws<Exception>(() => XmlUtil.RemoveValue(path, "/Item/Extra"));
        // Removing the root leaves nothing to save: the file stays as it was.
        string before = File.ReadAllText(path);
        Assert.ThrowsAny<XmlException>(() => XmlUtil.RemoveValue(path, "/Item"));
        Assert.Equal(before, File.ReadAllText(path));

        Item copy = XmlUtil.Clone(item);
        Assert.NotSame(item, copy);
        Assert.Equal("a", copy.Name);
    }
}
