using System;
using System.Linq;
using System.Xml;
using AwarenessTechnologies.WebWatcher;
using MitaLor;
using Xunit;

namespace MitaLor.Tests
{
    public class DataTypeProfileTests
    {
        // sel_UserProfile hands back the children of the stored <root>, so a saved profile is
        // read back without it.
        private static RecordedDataProfile Reload(RecordedDataProfile profile)
        {
            XmlDocument saved = new XmlDocument();
            saved.LoadXml(profile.ToXml());
            return new RecordedDataProfile(ProfileType.RecordedData, 7, saved.DocumentElement.InnerXml);
        }

        private static RecordedDataProfile Load(string dataTypes)
        {
            return new RecordedDataProfile(ProfileType.RecordedData, 7, "<RecordedDataProfile>" + dataTypes + "</RecordedDataProfile>");
        }

        [Fact]
        public void NewView_GetsItsDefaultColumnsAndGroupings_AndMarksTheProfileChanged()
        {
            RecordedDataProfile profile = new RecordedDataProfile(ProfileType.RecordedData, 7);
            Assert.False(profile.Changed);

            DataTypeProfile emails = profile[RecordedDataView.Emails];

            Assert.True(profile.Changed);
            Assert.Equal(RecordedDataView.Emails, emails.View);
            Assert.Equal(new[] { "CaptureTimestamp", "LogonName", "From", "To", "HasAttachments", "Subject", "AlertItems", "EmailTypeName", "BookmarkId" }, emails.VisibleColumns.ToArray());
            Assert.Equal(Grouping.Logon, emails.GroupingInformation.CurrentGrouping);
            Assert.Equal(new[] { Grouping.Logon, Grouping.Department, Grouping.Category, Grouping.CaptureDate, Grouping.Cluster, Grouping.EmailType }, emails.GroupingInformation.AvailableGroupings.ToArray());
            Assert.Same(emails, profile[RecordedDataView.Emails]);
            // Views starting from the alternate groupings have no CaptureDate.
            Assert.DoesNotContain(Grouping.CaptureDate, profile[RecordedDataView.FileActivity].GroupingInformation.AvailableGroupings);
            // A view without default columns starts with an empty list.
            Assert.Empty(profile[RecordedDataView.SocialCommReportExchange].VisibleColumns);
        }

        [Fact]
        public void EditedProfile_RoundTripsThroughItsXml_AndLoadsUnchanged()
        {
            RecordedDataProfile profile = new RecordedDataProfile(ProfileType.RecordedData, 7);
            DataTypeProfile print = profile[RecordedDataView.PrintGrid];
            print.VisibleColumns.Remove("DocumentName");
            print.VisibleColumns.Add("Pages & Copies");
            print.GroupingInformation.CurrentGrouping = Grouping.PrinterName;
            print.GroupingInformation.CurrentValue = "HP <4th floor>";
            print.Sort.Column = "PrinterName";
            print.Sort.Ascending = false;
            profile[RecordedDataView.SocialCommReportExchange].Sort.Column = "Sent";

            RecordedDataProfile loaded = Reload(profile);

            Assert.False(loaded.Changed);
            DataTypeProfile loadedPrint = loaded[RecordedDataView.PrintGrid];
            Assert.Equal(new[] { "CaptureTimestamp", "ComputerName", "PrinterName", "BookmarkId", "Pages & Copies" }, loadedPrint.VisibleColumns.ToArray());
            Assert.Equal(Grouping.PrinterName, loadedPrint.GroupingInformation.CurrentGrouping);
            Assert.Equal("HP <4th floor>", loadedPrint.GroupingInformation.CurrentValue);
            Assert.Equal("PrinterName", loadedPrint.Sort.Column);
            Assert.False(loadedPrint.Sort.Ascending);
            DataTypeProfile exchange = loaded[RecordedDataView.SocialCommReportExchange];
            Assert.Equal(Grouping.Cluster, exchange.GroupingInformation.CurrentGrouping);
            Assert.True(exchange.Sort.Ascending);
            Assert.False(loaded.Changed);
        }

        [Fact]
        public void EveryEdit_ThroughColumnsGroupingOrSort_MarksTheProfileChanged()
        {
            RecordedDataProfile profile = Load("<datatype id=\"Phone\" sort=\"Duration\" dir=\"asc\"><grouping id=\"Department\" value=\"Sales\"/><cols><col name=\"Duration\"/></cols></datatype>");
            DataTypeProfile phone = profile[RecordedDataView.Phone];
            Assert.False(profile.Changed);

            Action[] edits =
            {
                () => phone.VisibleColumns.Add("CallTypeName"),
                () => phone.VisibleColumns[0] = "ComputerName",
                () => phone.VisibleColumns.Remove("Absent"),
                () => phone.GroupingInformation.CurrentValue = "Support",
                // A grouping the view does not offer is refused, but still counts as an edit.
                () => phone.GroupingInformation.CurrentGrouping = Grouping.PrinterName,
                () => phone.Sort.Column = "CaptureTimestamp",
                () => phone.Sort.Ascending = false,
            };
            foreach (Action edit in edits)
            {
                profile.Changed = false;
                edit();
                Assert.True(profile.Changed);
            }
            Assert.Equal(Grouping.Department, phone.GroupingInformation.CurrentGrouping);

            profile.Changed = false;
            phone.VisibleColumns.Contains("Duration");
            Assert.False(profile.Changed);
        }

        [Fact]
        public void StoredView_WithoutGrouping_GetsTheDefaultGroupingAndStaysChanged()
        {
            RecordedDataProfile profile = Load("<datatype id=\"ActiveWindow\" sort=\"WindowTitle\" dir=\"ascending\"><cols/></datatype>");

            DataTypeProfile window = profile[RecordedDataView.ActiveWindow];
            Assert.True(profile.Changed);
            Assert.Equal(Grouping.ExecutableName, window.GroupingInformation.CurrentGrouping);
            Assert.Empty(window.VisibleColumns);
            // Only "asc" means ascending.
            Assert.False(window.Sort.Ascending);
        }

        [Fact]
        public void StoredGrouping_NotOfferedByTheView_IsIgnored_AndAnUnknownNameThrows()
        {
            RecordedDataProfile profile = Load("<datatype id=\"Emails\" sort=\"\" dir=\"asc\"><grouping id=\"PrinterName\" value=\"\"/><cols/></datatype>");
            Assert.Equal(Grouping.CaptureDate, profile[RecordedDataView.Emails].GroupingInformation.CurrentGrouping);

            Assert.Throws<ArgumentException>(() => Load("<datatype id=\"Emails\" sort=\"\" dir=\"asc\"><grouping id=\"logon\" value=\"\"/></datatype>"));
            Assert.Throws<ArgumentException>(() => Load("<datatype id=\"Fax\" sort=\"\" dir=\"asc\"/>"));
        }
    }
}
