/*
 * Checks the ship's flight in the Game scene and the capsule's descent in Rentry by playing input
 * lines through Program.Play, then reading component fields directly. Each test starts from a
 * freshly built scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;
using static Program;

public class FlightTests
{
    static Controller Ship()
    {
        // Game builds scene 1 and plays one frame, so every Start has run before the ship is read.
        Game();
        return Find<Controller>("Player");
    }

    [Fact]
    public void AxesTurnTheShipAndSpaceStopsItFiringAllEightThrusters()
    {
        Controller ship = Ship();
        // 0.1 s is 5 frames with Horizontal held at 1.
        Play("0.1 Horizontal=1");
        Assert.True(ship.rb.angularVelocity.y > 0 && ship.transform.rotation.y > 0);
        // A lone key word plays a single frame.
        Play("space");
        Assert.Equal(Vector3.zero, ship.rb.angularVelocity);
        Assert.All(ship.RCS1.Concat(ship.RCS2), t => Assert.True(t.isPlaying));
        Play("0.1 Vertical=1");
        Assert.True(ship.rb.angularVelocity.x > 0);
        Play("space");
        Play("0.1 Roll=-1");
        Assert.True(ship.rb.angularVelocity.z < 0);
    }

    [Fact]
    public void ThrustersThatPlayAreNotFiredAgain()
    {
        Controller ship = Ship();
        Play("Roll=1");
        Assert.True(ship.RCS1[0].isPlaying && ship.RCS2[1].isPlaying);
        Play("Vertical=1");
        Assert.False(ship.RCS2[0].isPlaying);
    }

    [Fact]
    public void ThrottleSetsTheFlamePushesTheWorldBackWhileAbove0AndStaysBetween0And100()
    {
        Controller ship = Ship();
        Play("1 throttle=1");
        Assert.Equal(50, ship.currentThrottle);
        Assert.Equal(0.1f, ship.engine.main.startLifetime, 1e-6);
        Assert.True(Find<Rigidbody>("Asteroid(Clone)").velocity.z < 0);
        float speed = ship.CM.speed;
        Play("0.2");
        Assert.NotEqual(speed, ship.CM.speed);
        ship.transform.position += new Vector3(0, 3000, 0);
        Play("3 throttle=1");
        Assert.Equal(100, ship.currentThrottle);
        Play("3 throttle=-1");
        Assert.Equal(0, ship.currentThrottle);
    }

    [Fact]
    public void TouchingABodyLoadsTheRentryScene()
    {
        Controller ship = Ship();
        // Putting the clone on the ship makes their spheres overlap, so the next frame's Step
        // sends OnCollisionEnter; a load requested then runs at that frame's end.
        Find<Transform>("Asteroid(Clone)").position = ship.transform.position;
        Play("");
        Assert.Equal("Rentry", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheChuteHidesAtOnceTheFlamesStopAfter5sAndDragBrakesAfter10s()
    {
        Load(2);
        rentry capsule = Find<rentry>("Capsule");
        // No frame has played yet; only Awake and OnEnable ran during Load.
        Assert.Null(GameObject.Find("Chute"));
        // 4.9 s is 245 frames, then 10 more reach 5.1 s and 250 more reach 10.1 s, straddling the
        // 5 s and 10 s marks.
        Play("4.9");
        Assert.True(capsule.ps.isPlaying);
        Play("0.2");
        Assert.False(capsule.ps.isPlaying);
        Assert.Equal(0, capsule.rb.drag);
        Play("5");
        Assert.Equal(40, capsule.rb.drag);
    }
}
