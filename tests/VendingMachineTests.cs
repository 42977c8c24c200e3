using UnityEngine;
using Xunit;

public class VendingMachineTests
{
    [Fact]
    public void KicksThatAddUpToAWholeKickDropOneItem()
    {
        VendingMachine vending = new GameObject().AddComponent<VendingMachine>();
        vending.Kick(0.5f);
        vending.Kick(0.25f);
        Assert.Equal(0, vending.itemsInTray);
        vending.Kick(0.5f);
        Assert.Equal(1, vending.itemsInTray);
        vending.Kick(0.75f);
        Assert.Equal(2, vending.itemsInTray);
    }
}
