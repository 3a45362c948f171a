using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANVANO.HDVideo.Business;
using LANVANO.HDVideo.DAL;
using LANVANO.HDVideo.Model;
using Xunit;

public class DataTests
{
    public DataTests()
    {
        TestEnv.UseDbFolder();
        TestEnv.TakeLog();
    }

    [Fact]
    public void QueryMaxPrimaryKeyIsLargestIdPlusOne()
    {
        DBHelper helper = new DBHelper();
        helper.DataClient.DAL.AddCommand("create table MaxKey(Id INTEGER)");
        helper.DataClient.DAL.ExecuteNoneQuery();
        Assert.Equal(1, helper.QueryMaxPrimaryKey_MySql("MaxKey", "Id"));

        helper.DataClient.DAL.AddCommand("insert into MaxKey values(7)");
        helper.DataClient.DAL.ExecuteNoneQuery();
        Assert.Equal(8, helper.QueryMaxPrimaryKey_MySql("MaxKey", "Id"));
    }

    [Fact]
    public void QueuedCommandsRunAndRowsFillModels()
    {
        IDAL dal = new DataAccessHelper("velrelin").DAL;
        dal.AddCommand("create table Files(OjectName TEXT, FileSize INTEGER)");
        dal.AddCommand("insert into Files values(@name, @size)", new Dictionary<string, object> { { "@name", "a.dll" }, { "@size", 10 } });
        dal.AddCommand("insert into Files values('b.dll', 20)");
        Assert.True(dal.ExecuteNoneQuery(), TestEnv.TakeLog());

        dal.AddCommand("select * from Files order by FileSize", "Files");
        DataTable dt = dal.ExecuteToTable();
        Assert.Equal("Files", dt.TableName);
        Assert.Equal(2, dt.Rows.Count);

        List<UpdateFile> files = dal.QueryModals<UpdateFile>("select * from Files order by FileSize", null);
        Assert.Equal(new[] { "a.dll", "b.dll" }, files.Select(f => f.OjectName));
        UpdateFile file = dal.QuerySingleModal<UpdateFile>("select * from Files where OjectName=@name", new Dictionary<string, object> { { "@name", "b.dll" } });
        Assert.Equal(20, file.FileSize);
        Assert.Null(dal.QuerySingleModal<UpdateFile>("select * from Files where FileSize > 100", null));
    }

    [Fact]
    public void FailedRunRollsBackOnlyWithATransactionAndIsLogged()
    {
        IDAL dal = new SQLiteDAL();
        dal.AddCommand("create table Tran(Id INTEGER)");
        dal.ExecuteNoneQuery();

        bool isSuccess;
        dal.AddCommand("insert into Tran values(1)");
        dal.AddCommand("insert into NoSuchTable values(1)");
        dal.Execute(true, out isSuccess);
        Assert.False(isSuccess);
        Assert.Contains("insert into NoSuchTable values(1)", TestEnv.TakeLog());
        dal.AddCommand("select count(*) from Tran", "count");
        Assert.Equal(0L, dal.ExecuteToTable().Rows[0][0]);

        dal.AddCommand("insert into Tran values(1)");
        dal.AddCommand("insert into NoSuchTable values(1)");
        Assert.False(dal.ExecuteNoneQuery());
        dal.AddCommand("select count(*) from Tran", "count");
        Assert.Equal(1L, dal.ExecuteToTable().Rows[0][0]);
    }

    [Fact]
    public void IntegerColumnsFillIntPropertiesAndFailedQueriesLogTheirSql()
    {
        IDAL dal = new SQLiteDAL();
        dal.AddCommand("create table Proc(ProcessID INTEGER, ProcessName TEXT)");
        dal.AddCommand("insert into Proc values(5, 'rec')");
        dal.ExecuteNoneQuery();
        Assert.Equal(5, dal.QuerySingleModal<ProcessInfo>("select * from Proc", null).ProcessID);
        Assert.Equal(5, dal.QueryModals<ProcessInfo>("select * from Proc", null)[0].ProcessID);

        TestEnv.TakeLog();
        Assert.Empty(dal.QueryModals<ProcessInfo>("select * from NoSuchTable", null));
        Assert.Null(dal.QuerySingleModal<ProcessInfo>("select ProcessID from NoSuchTable2", null));
        string log = TestEnv.TakeLog();
        Assert.Contains("select * from NoSuchTable", log);
        Assert.Contains("select ProcessID from NoSuchTable2", log);
    }
}
