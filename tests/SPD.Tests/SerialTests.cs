/*
 * Checks how Serial.CheckSerialStatus keeps a thirty-day trial across a registry key and two XML
 * date stores. Each test first empties the stores with Ui.ResetStores. It then sets or removes
 * dates through Registry and Xml and reads back the status and the days left.
 */
using System;
using System.IO;
using InfoManager;
using NtCom.NtConst;
using NtCom.NtModule;
using Xunit;

namespace SPD.Tests
{
    /// <summary>The trial status rules of Serial.CheckSerialStatus over its three stores.</summary>
    public class SerialTests
    {
        /// <summary>
        /// Stores dates as yyyy/MM/dd text relative to today, so Day(-10) is ten days ago; the
        /// stored text must match this exactly.
        /// </summary>
        static string Day(int offset) { return DateTime.Today.AddDays(offset).ToString("yyyy/MM/dd"); }

        [Fact]
        public void MissingStoresAreCreatedAsANewThirtyDayTrial()
        {
            Ui.ResetStores();
            Serial serial = new Serial();
            Assert.Equal(Serial.RegistryStatus.NoRegisterLimit, serial.CheckSerialStatus());
            Assert.Equal(30, serial.CI_RemainDate);
            Assert.True(new Registry().CheckRegistryKeyExists_CURRENT_USER());
            Assert.Equal(Day(0), new Xml().ReadXml_IMC_DLL("DATE"));
            Assert.Equal(Day(0), new Xml().ReadXml_UI_NT("DATE"));
        }

        [Fact]
        public void DisagreeingDatesAlignToTheEarliestAndALostStoreIsRebuiltWithIt()
        {
            Ui.ResetStores();
            new Serial().CheckSerialStatus();
            new Xml().WriteXml_IMC_DLL("DATE", Day(-10));
            // Deleting UserInfo.xml removes the UI_NT store, which the next check must rebuild.
            File.Delete(Path.Combine(SystemValue.APPLICATION_DATA_PATH, "UserInfo.xml"));

            Serial serial = new Serial();
            Assert.Equal(Serial.RegistryStatus.NoRegisterLimit, serial.CheckSerialStatus());
            // With a start 10 days ago, 30 - 10 = 20 days remain.
            Assert.Equal(20, serial.CI_RemainDate);
            Assert.Equal(Day(-10), new Xml().ReadXml_UI_NT("DATE"));
            // The registry's coded date follows too: with the XML stores back at today, it still rules.
            new Xml().WriteXml_IMC_DLL("DATE", Day(0));
            new Xml().WriteXml_UI_NT("DATE", Day(0));
            Assert.Equal(Serial.RegistryStatus.NoRegisterLimit, serial.CheckSerialStatus());
            Assert.Equal(20, serial.CI_RemainDate);
        }

        [Theory]
        [InlineData(-30)]
        [InlineData(1)]
        public void TrialIsOverAfterThirtyDaysOrWithAStartDateInTheFuture(int startOffset)
        {
            Ui.ResetStores();
            new Serial().CheckSerialStatus();
            // With P2 emptied, only the XML dates are set: -30 leaves no days and +1 starts after
            // today.
            new Registry().WriteRegistry_CURRENT_USER("P2", "");
            new Xml().WriteXml_IMC_DLL("DATE", Day(startOffset));
            new Xml().WriteXml_UI_NT("DATE", Day(startOffset));
            Assert.Equal(Serial.RegistryStatus.NoRegisterOver, new Serial().CheckSerialStatus());
        }
    }
}
