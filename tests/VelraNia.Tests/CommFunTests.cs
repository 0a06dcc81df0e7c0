/*
 * Unit tests for CommFun's static conversion and host-name checks, for INIFile and for how
 * RunTaskObj derives an operation from its full name. Each fact calls the code under test directly
 * and asserts on what it returns or writes. The INI fact is the only one that touches the disk: it
 * works in a temp folder of its own and deletes it in finally.
 */
using System;
using System.IO;
using VelraNia;
using Xunit;

namespace VelraNia.Tests
{
    public class CommFunTests
    {
        [Fact]
        public void MacTextIsColonSeparatedHexWithFirstOctetInTheHighByte()
        {
            // The highest of the six bytes comes first, and each byte is written as two upper-case
            // hex digits joined by colons: 0x001FD80ABC01 gives 00:1F:D8:0A:BC:01.
            Assert.Equal("00:1F:D8:0A:BC:01", CommFun.Uint2MacAddress(0x001FD80ABC01UL));
            // Callers strip ':' and match the last 8 hex digits against the registry's MAC part.
            Assert.Equal("D80ABC01", CommFun.Uint2MacAddress(0x001FD80ABC01UL).Replace(":", "").Substring(4));
        }

        [Fact]
        public void IpRoundTripsAndComparesInDottedOrder()
        {
            // A round trip through the uint form gives back the same dotted text.
            Assert.Equal("192.168.0.10", CommFun.Uint2IPaddress(CommFun.IPAddress2Uint("192.168.0.10")));
            // Octets with leading zeros are read as decimal, so 010 becomes 10, and the output
            // drops the padding.
            Assert.Equal("10.1.2.3", CommFun.Uint2IPaddress(CommFun.IPAddress2Uint("010.001.002.003")));
            Assert.True(CommFun.IPAddress2Uint("10.0.0.255") < CommFun.IPAddress2Uint("10.0.1.0"));
            // The order is numeric, not textual: 9.x.x.x is below 192.x.x.x even though '9' sorts
            // after '1' as text.
            Assert.True(CommFun.IPAddress2Uint("9.255.255.255") < CommFun.IPAddress2Uint("192.0.0.1"));
            // An octet above 255 must throw OverflowException and must not carry over into the
            // next octet.
            Assert.Throws<OverflowException>(() => CommFun.IPAddress2Uint("10.0.0.256"));
        }

        [Fact]
        public void FirmwareVersionReadsMajorDotThreeDigitMinor()
        {
            // The minor part counts in thousandths, so "010.005" gives 10 + 5/1000.
            Assert.Equal(10.005, CommFun.FWVersion2Double("010.005"));
            // An unpadded minor part still means 5 thousandths, so "10.5" equals 10.005, not 10.5.
            Assert.Equal(10.005, CommFun.FWVersion2Double("10.5"));
            Assert.Equal(255.255, CommFun.FWVersion2Double("255.255"));
            // Callers compare versions against a whole number as a threshold, so version 22.000
            // must reach 22.
            Assert.True(CommFun.FWVersion2Double("022.000") >= 22);
            // Text that is not a version gives NaN, not an exception; every comparison with NaN is
            // false, so a threshold check on it fails.
            Assert.True(double.IsNaN(CommFun.FWVersion2Double("n/a")));
        }

        [Fact]
        public void HostNameRules()
        {
            // The underscore has a check of its own, separate from the general illegal-character
            // test.
            Assert.True(CommFun.IsExistUnderlineInHostName("SERVER_01"));
            Assert.False(CommFun.IsExistUnderlineInHostName("SERVER-01"));

            // Letters, digits and the hyphen pass, while a space, a dot and a non-ASCII letter
            // each count as illegal.
            Assert.False(CommFun.IsExistIllegalCharactersInHostName("Server-01"));
            Assert.True(CommFun.IsExistIllegalCharactersInHostName("Server 01"));
            Assert.True(CommFun.IsExistIllegalCharactersInHostName("server.local"));
            Assert.True(CommFun.IsExistIllegalCharactersInHostName("Büro"));

            // A name of 24 characters is the longest allowed; 25 is over size.
            Assert.False(CommFun.IsOverSizeInHostName(new string('A', 24)));
            Assert.True(CommFun.IsOverSizeInHostName(new string('A', 25)));
        }

        [Fact]
        public void IniWritesReadsBackAndUpdatesInPlace()
        {
            string sFolder = Path.Combine(Path.GetTempPath(), "VelraNia.Tests." + Guid.NewGuid().ToString("N"));
            // The file lies in a sub folder that does not exist yet, so the first write has to
            // create the missing directories.
            string sFile = Path.Combine(Path.Combine(sFolder, "sub"), "test.ini");
            try
            {
                INIFile ini = new INIFile(sFile);
                // A missing file or key reads as an empty string, not as null or an exception.
                Assert.Equal(string.Empty, ini.IniReadValue("HelpTopicInfo", "URL"));

                ini.IniWriteValue("HelpTopicInfo", "URL", "http://a.example/");
                ini.IniWriteValue("Other", "Key", "1");
                // Section and key names match without regard to case: "helptopicinfo" adds to the
                // existing section and "url" overwrites URL, and the first spelling is kept in the
                // file.
                ini.IniWriteValue("helptopicinfo", "Lang", "en");
                ini.IniWriteValue("HelpTopicInfo", "url", "http://b.example/");

                // A new instance reads from disk, which shows that each write reached the file.
                INIFile iniAgain = new INIFile(sFile);
                Assert.Equal("http://b.example/", iniAgain.IniReadValue("HelpTopicInfo", "URL"));
                Assert.Equal("en", iniAgain.IniReadValue("HelpTopicInfo", "Lang"));
                Assert.Equal("1", iniAgain.IniReadValue("Other", "Key"));
                Assert.Equal(string.Empty, iniAgain.IniReadValue("Other", "URL"));
                // The exact lines show that updates happen in place: no section appears twice,
                // keys keep the order they were added in, and no blank lines are added.
                Assert.Equal(
                    new[] { "[HelpTopicInfo]", "URL=http://b.example/", "Lang=en", "[Other]", "Key=1" },
                    File.ReadAllLines(sFile));
            }
            finally
            {
                // The recursive delete removes the sub folder and the file even when an assertion
                // failed.
                if (Directory.Exists(sFolder))
                {
                    Directory.Delete(sFolder, true);
                }
            }
        }

        [Fact]
        public void IdentifyTaskNameGivesEnableOrDisableIdentify()
        {
            RunTaskObj task = new RunTaskObj();

            // Setting Fullname derives Operation; even with the whole string upper-cased, task
            // name included, it gives ENABLE_IDENTIFY.
            task.Fullname = string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, true).ToUpperInvariant();
            Assert.Equal(EST_OPERATION.ENABLE_IDENTIFY, task.Operation);

            // With false after the same task name, Operation becomes DISABLE_IDENTIFY.
            task.Fullname = string.Format("{0} {1}", PreDefine.TASKITEM_IDENTIFY_CLIENT, false);
            Assert.Equal(EST_OPERATION.DISABLE_IDENTIFY, task.Operation);
        }
    }
}
