using System.IO;
using Xunit;

public class DataFileTests : GameTest
{
    [Fact]
    public void DataControllerWritesDefaultsOnceAndGetsAndSetsFieldsByName()
    {
        Start();
        Assert.True(File.Exists(Path.Combine(DataDir, "data.json")));
        Assert.Equal("true", DataController.GetString("AdmobIsEnable", "none"));

        DataController.SetInt("Coins", 42);
        DataController.SetString("GiftsArr", "1000,1500");
        DataController.SetBool("Sound", false);
        DataController.SetInt("NoSuchField", 5);
        Assert.Equal(42, DataController.GetInt("Coins", 0));
        Assert.Equal("1000,1500", DataController.GetString("GiftsArr", ""));
        Assert.False(DataController.GetBool("Sound", true));

        // Unknown names, a field of another type and an empty string give the default.
        Assert.Equal(7, DataController.GetInt("NoSuchField", 7));
        Assert.Equal("none", DataController.GetString("NoSuchField", "none"));
        Assert.Equal(-1, DataController.GetInt("GiftsArr", -1));
        Assert.Equal("none", DataController.GetString("StartWeekTime", "none"));

        // The defaults are written only once: a new start keeps what was set.
        Start();
        Assert.Equal(42, DataController.GetInt("Coins", 0));
    }
}
