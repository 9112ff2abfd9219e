/*
 * Checks two JSON extension methods: ToJson writes an ExecResult's properties in declaration
 * order, and ToJsonModel turns a DataTable row into one object keyed by column name.
 */
using System.Data;
using Common;
using HM.Model.PublicModel;
using Xunit;

namespace Common.Tests
{
    public class UtilsExtendTests
    {
        [Fact]
        public void ToJson_CarriesTheResultsValues()
        {
            ExecResult result = new ExecResult { Success = true, Message = "ok", Data = 5 };

            Assert.Equal("{\"Success\":true,\"Message\":\"ok\",\"Data\":5}", result.ToJson());
        }

        [Fact]
        public void ToJsonModel_GivesTheRowAsOneObject_OrEmptyObjectWithoutRows()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            // A table with columns but no rows gives an empty object.
            Assert.Equal("{}", dt.ToJsonModel());

            dt.Rows.Add(1, "a");
            // Column types carry over, so the int Id is written unquoted.
            Assert.Equal("{\"Id\":1,\"Name\":\"a\"}", dt.ToJsonModel());
        }
    }
}
