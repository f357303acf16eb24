using System;
using System.Reflection;
using TabTale;
using UnityEngine;
using Xunit;

public class PersonalShopperCoolDownTests
{
    [Fact]
    public void SaveTimeStartsASixHourWait()
    {
        EngineLoop.Reset();
        GameMainController.Record = new GameRecordStateModel();
        // A new run: the cool-down is read from the fresh record.
        typeof(PersonalshopLockData).GetField("_this", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PersonalshopLockData lockData = PersonalshopLockData.Instance;

        // A new save is ready at once and may show its popup.
        Assert.True(lockData.IsReady());
        Assert.True(lockData.GetPopEnable());

        lockData.SaveTime();

        Assert.False(lockData.IsReady());
        Assert.False(lockData.GetPopEnable());
        TimeSpan left = lockData.GetTimeSpan();
        Assert.InRange(left.TotalHours, 5.99, 6.0);
        Assert.Equal(lockData.GetTime().ToString("G"), GameMainController.Record.GetString("Personal_LockTime"));
    }
}
