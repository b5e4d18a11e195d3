/*
 * Checks the Game scene's HUD texts, slider, camera switch, nearest-body arrow and map camera by
 * playing input lines and comparing the shown values with the ship's own state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static Program;

public class HudTests
{
    [Fact]
    public void TheHudShowsSpeedAttitudeAndThrottleAndAClickSwitchesCamerasOnce()
    {
        Load(1);
        // 50 frames with throttle held, then 10 with Vertical held.
        Play("1 throttle=1");
        Play("0.2 Vertical=1");
        playerUI ui = Find<playerUI>("Player");
        Assert.Equal("Speed: " + Mathf.Round(ui.CM.speed * 100) / 100 + "m/s", ui.Speed.text);
        Quaternion rotation = ui.transform.rotation;
        Assert.Equal(rotation.x * 100f + "°", ui.pitch.text);
        Assert.Equal(rotation.z * 100f + "°", ui.roll.text);
        Assert.Equal(rotation.y * 100f + "°", ui.yaw.text);
        Assert.Equal("50%", ui.thrustT.text);
        Assert.Equal(50, ui.thrust.value);
        Play("click:Map");
        Assert.True(ui.Map.enabled && !ui.Main.enabled);
        // One more frame without a click must leave the cameras as they are, so the switch happens
        // once per click.
        Play("");
        Assert.True(ui.Map.enabled && !ui.Main.enabled);
    }

    [Fact]
    public void TheArrowFacesTheNearestBodyAndTheTextNamesIt()
    {
        Game();
        Vector3 ship = Find<Transform>("Player").position;
        // The nearest tagged body by squared distance from the ship.
        GameObject nearest = GameObject.FindGameObjectsWithTag("Celestial Body").OrderBy(b => (b.transform.position - ship).sqrMagnitude).First();
        Assert.Equal("Closest Object: " + nearest.name, Find<Text>("Closest").text);
        AssertFacing(Find<Transform>("Arrow"), nearest.transform);
    }

    [Fact]
    public void TheMapCameraTurnsToThePlayerEachFrame()
    {
        Game();
        Transform camera = Find<Transform>("Map Camera");
        // Shifting the camera 300 along x leaves it off target until the next frame turns it.
        camera.position += new Vector3(300, 0, 0);
        Play("");
        AssertFacing(camera, Find<Transform>("Player"));
    }
}
