/*
 * Exercises the Utility library: ObjectXMLSerializer round trips through a file, XML text, the
 * binary format and isolated storage; how MobilePolicyModel turns its text fields into numbers,
 * dates and byte counts; ProxySettingsModel's boolean text; NixSettings' device name rules; and
 * ModelBase change events. Files go to unique temporary paths and are deleted once loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using Utility.Common;
using Utility.Enums;
using Utility.Model;
using Utility.Serializer;
using Utility.Settings;
using Xunit;

public class UtilityTests
{
    private static string TempFile()
    {
        // Only builds a unique path; Save creates the file.
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    }

    [Fact]
    public void NixSettingsRoundTripsThroughXmlFile()
    {
        var settings = new NixSettings { NameType = DeviceNameType.Manual, DeviceName = "desk-7" };
        // The cycle is kept as text and is read back through DataUsageCycleProp as the number 1.
        settings.DataUsagePolicy.DataUsageCycle = "1";
        settings.DataUsagePolicy.EnableDataUsage = false;
        string path = TempFile();
        ObjectXMLSerializer<NixSettings>.Save(settings, path);

        NixSettings loaded = ObjectXMLSerializer<NixSettings>.Load(path);
        File.Delete(path);

        Assert.Equal(DeviceNameType.Manual, loaded.NameType);
        Assert.Equal("desk-7", loaded.DeviceName);
        Assert.Equal(1, loaded.DataUsagePolicy.DataUsageCycleProp);
        Assert.False(loaded.DataUsagePolicy.EnableDataUsage);
    }

    [Fact]
    public void MobilePolicyLoadsFromXmlText()
    {
        // With false, the first argument is read as XML markup rather than as a file path.
        MobilePolicyModel policy = ObjectXMLSerializer<MobilePolicyModel>.Load(
            "<MobilePolicy><Warning>true</Warning><WarningLimit>2</WarningLimit>" +
            "<WarningLimitType>2</WarningLimitType></MobilePolicy>", false);

        Assert.True(policy.Warning);
        // EnableDataUsage comes out true although the XML never sets it.
        Assert.True(policy.EnableDataUsage);
        // WarningLimit 2 with type 2 gives 2 x 1024 x 1024 bytes.
        Assert.Equal(2L * 1024 * 1024, policy.WarningLimitProp);
    }

    [Fact]
    public void ProcessListRoundTripsInBinaryFormat()
    {
        var list = new List<ProcessDetailsModel> { new ProcessDetailsModel("agent", "pkg", "svc", 42, "u1") };
        string path = TempFile();
        ObjectXMLSerializer<List<ProcessDetailsModel>>.Save(list, path,
            ObjectXMLSerializer<List<ProcessDetailsModel>>.SerializedFormat.Binary);

        List<ProcessDetailsModel> loaded = ObjectXMLSerializer<List<ProcessDetailsModel>>.Load(path,
            ObjectXMLSerializer<List<ProcessDetailsModel>>.SerializedFormat.Binary);
        // Binary data saved as one type fails to load as another.
        Assert.Throws<SerializationException>(() => ObjectXMLSerializer<ProxySettingsModel>.Load(path,
            ObjectXMLSerializer<ProxySettingsModel>.SerializedFormat.Binary));
        File.Delete(path);

        Assert.Equal(42, loaded[0].pid);
        Assert.Equal("agent", loaded[0].name);
        Assert.Equal("u1", loaded[0].uid);
    }

    [Fact]
    public void ProxySettingsRoundTripInIsolatedStorage()
    {
        using IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly();
        string name = Guid.NewGuid().ToString("N") + ".xml";
        // Saved by name in the assembly's user isolated store instead of at a file path.
        ObjectXMLSerializer<ProxySettingsModel>.Save(new ProxySettingsModel { ProxyEnabled = true, ProxyPort = "8080" }, name, store);

        ProxySettingsModel loaded = ObjectXMLSerializer<ProxySettingsModel>.Load(name, store);
        store.DeleteFile(name);

        Assert.True(loaded.ProxyEnabled);
        Assert.Equal("8080", loaded.ProxyPort);
    }

    [Fact]
    public void PolicyTextParsesBlankAsMinusOneAndBadTextAsZero()
    {
        var policy = new MobilePolicyModel { DataUsageCycle = " ", CustomNoOfDays = "x", WarningLimitType = "3" };

        // Blank text reads as -1 and text that is not a number as 0, while ThresholdLimitType,
        // never set, also gives -1.
        Assert.Equal(-1, policy.DataUsageCycleProp);
        Assert.Equal(0, policy.CustomNoOfDaysProp);
        Assert.Equal(3, policy.WarningLimitTypeProp);
        Assert.Equal(-1, policy.ThresholdLimitTypeProp);
    }

    [Fact]
    public void CycleDayIsReadOnlyForCyclesZeroAndOne()
    {
        var policy = new MobilePolicyModel { DataUsageCycle = "1", DataUsageCycleDay = "15" };
        Assert.Equal(15, policy.DataUsageCycleDayProp);
        // Cycle 1 reads the day as a number, leaving the custom date at DateTime.MinValue.
        Assert.Equal(DateTime.MinValue, policy.DataUsageCycleDayCustom);

        policy.DataUsageCycle = "2";
        // Under cycle 2 the same text is no longer read and gives 0.
        Assert.Equal(0, policy.DataUsageCycleDayProp);
    }

    [Fact]
    public void CustomCycleDateIsReadForCycleThree()
    {
        var policy = new MobilePolicyModel { DataUsageCycle = "3", DataUsageCycleDay = "05/02/2026" };

        // Under cycle 3 the text is a date read day first, and the numeric day gives 0.
        Assert.Equal(new DateTime(2026, 2, 5), policy.DataUsageCycleDayCustom);
        Assert.Equal(0, policy.DataUsageCycleDayProp);
    }

    [Fact]
    public void LimitsAreInBytesOnlyForTypesTwoAndThree()
    {
        var policy = new MobilePolicyModel
        {
            WarningLimit = "3", WarningLimitType = "3",
            ThresholdLimit = "3", ThresholdLimitType = "2"
        };
        // Type 3 multiplies by 1024 three times and type 2 twice, giving 3 GB and 3 MB in bytes.
        Assert.Equal(3L * 1024 * 1024 * 1024, policy.WarningLimitProp);
        Assert.Equal(3L * 1024 * 1024, policy.ThresholdLimitProp);

        policy.ThresholdLimitType = "1";
        // Type 1 gives 0 bytes.
        Assert.Equal(0, policy.ThresholdLimitProp);
    }

    [Fact]
    public void ProxyEnabledTextKeepsValueWhenUnparseable()
    {
        var proxy = new ProxySettingsModel { ProxyEnabledString = "TRUE" };
        Assert.True(proxy.ProxyEnabled);
        // Parsing ignores case, and the getter writes the value back in bool's own spelling, True.
        Assert.Equal("True", proxy.ProxyEnabledString);

        proxy.ProxyEnabledString = "yes";
        // yes does not parse, so ProxyEnabled keeps its earlier true.
        Assert.True(proxy.ProxyEnabled);
    }

    [Fact]
    public void CheckSettingsFindsTheNameType()
    {
        var byMachine = new NixSettings();
        byMachine.CheckSettings();
        // With nothing set, CheckSettings settles on MachineName.
        Assert.Equal(DeviceNameType.MachineName, byMachine.NameType);

        // A DeviceName equal to the first up, non-loopback MAC gives MacAddress.
        string mac = Json.Deserialize<MacDetailsModel>(AssetTrackingInfo.GetMacAddresses()).MacAddress;
        var byMac = new NixSettings { DeviceName = mac };
        byMac.CheckSettings();
        Assert.Equal(DeviceNameType.MacAddress, byMac.NameType);

        var manual = new NixSettings { DeviceName = "front-desk" };
        manual.CheckSettings();
        // A name that matches neither counts as Manual.
        Assert.Equal(DeviceNameType.Manual, manual.NameType);
    }

    [Fact]
    public void DeviceNameFollowsMachineName()
    {
        var settings = new NixSettings { DeviceName = "old-name", NameType = DeviceNameType.MachineName };

        // With NameType MachineName, the getter gives the machine name, not the stored text.
        Assert.Equal(Environment.MachineName, settings.DeviceName);
    }

    private class Observed : ModelBase
    {
        /// <summary>
        /// Reaches the protected OnPropertyChanged so the test can raise it.
        /// </summary>
        public void Touch() => OnPropertyChanged("Value");
    }

    [Fact]
    public void ModelBaseRaisesPropertyChanged()
    {
        var model = new Observed();
        string changed = null;
        model.PropertyChanged += (sender, e) => changed = e.PropertyName;

        model.Touch();

        // The handler receives the name passed to OnPropertyChanged.
        Assert.Equal("Value", changed);
    }
}
