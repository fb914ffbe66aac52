using System.IO;
using System.Linq;
using System.Windows.Forms;
using DllSearchViewMan;
using Xunit;

namespace DllSearchViewMan.Tests
{
    public class ListOutputTests
    {
        [Fact]
        public void CsvWriter_WritesTabSeparatedRowsAndQuotesQuotes()
        {
            string strPath = Path.GetTempFileName();
            using (CsvWriter writer = new CsvWriter(strPath))
            {
                writer.WriteRow(new CsvRow { "Camera", "Time" });
                writer.WriteRow(new CsvRow { "Cam \"A\"", "2026-12-01 10:00:00" });
            }

            string[] lines = File.ReadAllLines(strPath);
            File.Delete(strPath);
            Assert.Equal(new[] { "Camera\tTime", "\"Cam \"\"A\"\"\"\t2026-12-01 10:00:00" }, lines);
        }

        [Fact]
        public void CustomPaging_ShowsRangeOfPageAndStopsAtEnds()
        {
            using (CustomPaging paging = new CustomPaging())
            {
                Label lblPage = (Label)paging.Controls.Find("lblPage", true).Single();
                Button btnNext = (Button)paging.Controls.Find("btnNextPage", true).Single();
                Button btnPrev = (Button)paging.Controls.Find("btnPreviewPage", true).Single();
                int nNextClicks = 0;
                paging.NextPageClicked += (s, e) => nNextClicks++;

                paging.RowNumPerPage = 10;
                paging.TotalRowCount = 25;
                Assert.Equal("1~10 : 25", lblPage.Text);
                Assert.Equal(3, paging.TotalPage);

                btnNext.PerformClick();
                btnNext.PerformClick();
                btnNext.PerformClick();
                Assert.Equal("21~25 : 25", lblPage.Text);
                Assert.Equal(2, nNextClicks);

                btnPrev.PerformClick();
                Assert.Equal(10, paging.StartRowIndex);
                Assert.Equal(19, paging.EndRowIndex);

                paging.TotalRowCount = 0;
                Assert.Equal("0~0 : 0", lblPage.Text);
            }
        }
    }
}
