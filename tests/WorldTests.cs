/*
 * Checks the generated world once play starts: where the sun and planets are placed, the attractor
 * setup with simulation off, the sun's Newtonian pull, the orbit indicator's launch, the filled
 * asteroid grid, and world movement changing every body's velocity alike. Each test loads scene 1
 * or calls Game, sets any component fields before Play, then asserts on the resulting bodies.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;
using static Program;

public class WorldTests
{
    [Fact]
    public void TheSunAndFivePlanetsAreMadeAroundTheSolarSystem()
    {
        Load(1);
        SolarSystem system = Find<SolarSystem>("Solar System");
        Play("");
        Rigidbody sun = Find<Rigidbody>("Sun");
        Assert.Equal(system.transform.position, sun.position);
        Assert.Equal(system.light.transform.position, sun.position);
        Assert.Equal(1000, sun.transform.localScale.x);
        Assert.Equal(1000, sun.mass);
        Assert.Same(system.sunMat, sun.GetComponent<Renderer>().material);
        // Starts half the sun's 1000 scale past its centre, and each planet must lie 200 to 1000
        // beyond the previous one. With the sun at x 0, the first planet falls between 700 and
        // 1500.
        float x = sun.position.x + 500;
        Assert.Equal(5, Planets().Length);
        foreach (GameObject planet in Planets())
        {
            Assert.InRange(planet.transform.position.x - x, 200, 1000);
            x = planet.transform.position.x;
            Assert.Contains(planet.name, system.names);
            Assert.Equal(9, planet.layer);
            Assert.InRange(planet.transform.localScale.x, 10, 60);
            Assert.Equal(system.StartVel, planet.GetComponent<Rigidbody>().velocity.z);
        }
        // Reloads eight times, so the first gap must stay in range on every load, not just once.
        for (int i = 0; i < 8; i++)
        {
            Load(1);
            Play("");
            Assert.InRange(Planets()[0].transform.position.x - Find<Rigidbody>("Sun").position.x, 699, 1500);
        }
    }

    [Fact]
    public void WithSimOffPlanetsAreTaggedWithoutAttractors()
    {
        Load(1);
        Find<SolarSystem>("Solar System").sim = false;
        Play("");
        Assert.Equal(5, Planets().Length);
        Assert.All(Planets(), p => Assert.Null(p.GetComponent<Attractor>()));
    }

    [Fact]
    public void TheSunPullsEachPlanetByNewtonsLawAndPlanetsPullNothing()
    {
        Game();
        Attractor sun = Find<Attractor>("Sun");
        foreach (GameObject planet in Planets())
        {
            Rigidbody body = planet.GetComponent<Rigidbody>();
            // The expected change this step is G times both masses over the squared distance,
            // times deltaTime. It must appear as negative x velocity within 1 percent, so nothing
            // but the sun adds to it.
            float pull = sun.G * sun.rb.mass * body.mass / (body.position - sun.rb.position).sqrMagnitude * Time.deltaTime;
            Assert.Equal(-pull, body.velocity.x, pull * 0.01);
        }
    }

    [Fact]
    public void TwoBodiesAtOnePointPushNothing()
    {
        Load(1);
        orbitThing orbit = Find<orbitThing>("Orbit Preview");
        orbit.transform.position = Find<Transform>("Solar System").position;
        Play("");
        // With the preview on the system centre the distance is zero, so the indicator keeps only
        // its launch velocity.
        Assert.Equal(orbit.transform.forward * orbit.startVelZ, Find<Rigidbody>("Orbit indicator").velocity);
    }

    [Fact]
    public void TheOrbitIndicatorIsThrownAlongItsOwnAxesThenPulled()
    {
        Load(1);
        orbitThing orbit = Find<orbitThing>("Orbit Preview");
        // A 90 degree turn about x maps forward (0,0,1) to (0,-1,0), so the launch speed shows up
        // as negative y.
        orbit.transform.rotation = new Quaternion(0.70710677f, 0, 0, 0.70710677f);
        Play("");
        Rigidbody indicator = Find<Rigidbody>("Orbit indicator");
        Assert.Equal(-orbit.startVelZ, indicator.velocity.y, 1e-4);
        float pulled = indicator.velocity.x;
        Play("1");
        // Another Play with argument 1 must make the negative x velocity grow further.
        Assert.True(indicator.velocity.x < pulled && pulled < 0);
    }

    [Fact]
    public void WithChanceOneEveryCellGetsASpinningAsteroidThenTheFieldMoves()
    {
        Load(1);
        AsteroidGen field = Find<AsteroidGen>("Asteroid Field");
        field.chance = 1;
        Play("");
        Vector3 corner = new Vector3(-2116, -825, -1007);
        GameObject[] asteroids = GameObject.FindGameObjectsWithTag("Celestial Body").Where(b => b.name == "Asteroid(Clone)").ToArray();
        Assert.Equal(corner, field.transform.position);
        // Chance 1 fills all 20 by 20 by 20 cells, and the last clone sits 95 from the corner on
        // each axis.
        Assert.Equal(20 * 20 * 20, asteroids.Length);
        Assert.Equal(corner + new Vector3(95, 95, 95), asteroids.Last().transform.position);
        Assert.All(asteroids, a =>
        {
            Assert.Equal(9, a.layer);
            Assert.InRange(a.transform.localScale.x, 7, 15);
            Assert.NotEqual(0, a.GetComponent<Rigidbody>().angularVelocity.y);
        });
    }

    [Fact]
    public void WorldMovementPushesEveryBodyAlikeInWorldSpace()
    {
        Game();
        CelestialMovement world = Find<CelestialMovement>("Celestial");
        Rigidbody sun = Find<Rigidbody>("Sun");
        Rigidbody planet = Planets()[0].GetComponent<Rigidbody>();
        planet.transform.rotation = new Quaternion(0.70710677f, 0, 0, 0.70710677f);
        float along = planet.velocity.z;
        world.addRelativeForce(Vector3.forward, 10, 2);
        Assert.Equal(GameObject.FindGameObjectsWithTag("Celestial Body").Last().GetComponent<Rigidbody>().velocity.magnitude, world.speed);
        Assert.Equal(1000, sun.mass);
        Play("");
        Assert.Equal(0.1, sun.velocity.z, 1e-5);
        // The light must move with the sun.
        Assert.Equal(0, (sun.position - Find<Transform>("Light").position).magnitude, 1e-4);
        // Every body gains the same 0.1 z velocity despite the sun's 1000 mass. The rotated planet
        // gains it along world z, not its own axes, and addForce then adds 0.2 more.
        Assert.Equal(along + 0.1, planet.velocity.z, 1e-4);
        world.addForce(Vector3.forward, 10);
        Play("");
        Assert.Equal(along + 0.3, planet.velocity.z, 1e-4);
    }
}
