/*
 * xUnit tests run the example host and check both its console output and the scene it leaves
 * behind. Each test's constructor redirects Console to a new StringWriter, so Debug.Log lines and
 * the GameStateChanged logger land in that log. The first test compares the whole sequence that
 * Main prints. The others build a fresh scene, simulate contacts or ad calls, and read component
 * fields.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    private readonly StringWriter log = new();

    static GameTests()
    {
        // The static constructor registers this handler once for the whole test class. It writes
        // through Console, so its output goes to whichever test redirected Console most recently.
        GameManager.GameStateChanged += (newState, oldState) => Console.WriteLine($"State: {newState} from {oldState}");
    }

    public GameTests()
    {
        Console.SetOut(log);
    }

    [Fact]
    public void PlaysARound()
    {
        Program.Main();
        // Hyphens are removed from the captured log before the comparison, so the expected text
        // contains none.
        Assert.Contains(@"Analytics event: APP_START
Firebase initialised
circling: Waiting, speed 60, smoke False, tail light False, position (4.33, 0.00, 2.50)
State: Playing from Waiting
right half held: Playing, speed 120, smoke True, tail light False, position (0.00, 0.00, 5.00)
Sound: car_break
left half pressed: Playing, speed 30, smoke False, tail light True, position (1.29, 0.00, 4.83)
released: Playing, speed 60, smoke False, tail light False, position (3.54, 0.00, 3.54)
ontriggerEnter
Sound: game_over
Player Die event
State: GameOver from Playing
Ad shown: interstitial
Analytics event: GameOver_Intertetial
hit an obstacle: GameOver, speed 60, smoke False, tail light False, position (3.54, 0.00, 3.54)
showbanner
Ad shown: banner
Ad shown: rewarded
hidebanner
Banner hidden
hidebanner
Banner destroyed
", log.ToString().Replace("-", ""));
        PlayerController car = Program.player;
        GameObject chosen = CharacterManager.Instance.characters[1];
        Mesh mesh = chosen.GetComponent<MeshFilter>().sharedMesh;
        Assert.True(car.GetComponent<MeshFilter>().mesh == mesh && car.GetComponent<MeshCollider>().sharedMesh == mesh);
        Assert.True(car.GetComponent<Renderer>().material == chosen.GetComponent<Renderer>().sharedMaterial && car.spotLight.activeSelf);
        // The test expects the sign of z to match the sign of the yaw. For example, (3.54, 0,
        // 3.54) needs a positive y angle.
        Assert.Equal(Math.Sign(car.transform.position.z), Math.Sign(car.transform.eulerAngles.y));
    }

    [Fact]
    public void OnlyContactsWhilePlayingWithACarOrObstacleCrash()
    {
        PlayerController car = Program.BuildScene(DayNightSystem.Day);
        // This car contact happens while the state is Waiting. The assertion below expects the car
        // to still be a trigger with smoke playing afterwards.
        Program.Touch("Car");
        GameManager.Instance.StartGame();
        Program.Touch("Coin");
        Assert.True(car.GetComponent<Collider>().isTrigger && car.smoke.isPlaying);
        Program.Touch("Car");
        Program.Frames(1);
        Assert.NotEqual(default, Camera.main.transform.position);
        Assert.Equal(GameMode.Hard, GameManager.Instance.GameMode);
        Assert.False(car.spotLight.activeSelf || car.tailLight.activeSelf || car.smoke.isPlaying || car.GetComponent<Collider>().isTrigger || car.GetComponent<Rigidbody>().isKinematic);
        // scene[^1] is the most recently created GameObject, so the test expects the burn effect
        // to be the last object made.
        ParticleSystem burn = GameObject.scene[^1].GetComponent<ParticleSystem>();
        Assert.True(burn.isPlaying && burn.transform.parent == car.transform && burn.transform.position.y == 0.5f);
    }

    [Fact]
    public void AnAdWithoutUnitIDIsNotShown()
    {
        Program.BuildScene(DayNightSystem.Day);
        PluginManager plugins = PluginManager.SharedInstance;
        // The rewarded ad is requested with an empty unit ID.
        plugins.Ad_Rewarded_ID = "";
        plugins.Start_all_sdk();
        plugins.ShowRewardedAds();
        plugins.Ad_Rewarded_ID = "rewarded";
        plugins.Start_all_sdk();
        // No ad is expected even after the ID is restored and the SDKs are started again.
        Assert.DoesNotContain("Ad shown", log.ToString());
    }
}
