using System.Linq;
using UnityEngine;
using Xunit;

public class ArrangementTests
{
    private static Arrangement Standing(params int[] slots)
    {
        Pin[] pins = new Pin[10];
        foreach (int slot in slots)
        {
            pins[slot - 1] = new GameObject(slot.ToString()).AddComponent<Pin>();
        }
        Arrangement arrangement = new Arrangement(pins);
        arrangement.Clusterize();
        return arrangement;
    }

    private static string Largest(Arrangement arrangement)
    {
        return string.Join(" ", arrangement.GetLargestGroup().Select(p => p.name).OrderBy(int.Parse));
    }

    [Fact]
    public void HeadpinAloneIsOneGroup()
    {
        Arrangement arrangement = Standing(1);

        Assert.Equal(1, arrangement.GroupsCount);
        Assert.Equal("1", Largest(arrangement));
    }

    [Fact]
    public void GroupsThatMeetAreMerged()
    {
        Arrangement arrangement = Standing(4, 6, 8, 9);

        Assert.Equal(1, arrangement.GroupsCount);
        Assert.Equal("4 6 8 9", Largest(arrangement));
    }

    [Fact]
    public void LargestGroupComesFirst()
    {
        Arrangement arrangement = Standing(1, 2, 4, 6, 7, 10);

        Assert.Equal(2, arrangement.GroupsCount);
        Assert.Equal("1 2 4 7", Largest(arrangement));
        Assert.Equal("4 7 8 9", Largest(Standing(1, 3, 4, 7, 8, 9)));
    }

    [Fact]
    public void GetAllChildrenReadsOnlyDirectChildren()
    {
        Transform root = new GameObject("Root").transform;
        GameObject withPin = new GameObject("A");
        withPin.transform.SetParent(root);
        Pin pin = withPin.AddComponent<Pin>();
        new GameObject("B").transform.SetParent(root);
        GameObject grandchild = new GameObject("C");
        grandchild.transform.SetParent(withPin.transform);
        grandchild.AddComponent<Pin>();

        Assert.Equal(new[] { pin, null }, Utils.GetAllChildren<Pin>(root));
    }
}
