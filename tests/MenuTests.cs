/*
 * Checks the menu scene: releasing Space drives the loader's text through its stages into the Game
 * scene, and the menu asteroids get a spin only once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;
using static Program;

public class MenuTests
{
    [Fact]
    public void ReleasingSpaceShowsTheLoadingTextsOnceThenLoadsTheGame()
    {
        Load(0);
        Text text = Find<Text>("Loading Text");
        Play("space");
        // Space held one frame, then released: GetKeyUp sees the release in this line's single
        // frame.
        Play("");
        Assert.Equal("Loading...", text.text);
        float alpha = text.color.a;
        // 1.9 s is 95 frames and 0.2 s is 10 more.
        Play("1.9");
        Assert.Equal("Loading...", text.text);
        Assert.NotEqual(alpha, text.color.a);
        Play("0.2");
        Play("space");
        Play("");
        Assert.Equal("Generating Asteroids", text.text);
        Play("4");
        Assert.Equal("Generating Planets", text.text);
        Play("2");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuAsteroidsGetOneSpinAtStart()
    {
        Load(0);
        Play("");
        Rigidbody[] bodies = Object.FindObjectsOfType<menuAsteroid>().Select(a => a.GetComponent<Rigidbody>()).ToArray();
        Vector3[] spins = bodies.Select(b => b.angularVelocity).ToArray();
        // 50 more frames must leave each spin unchanged.
        Play("1");
        Assert.All(spins, s => Assert.NotEqual(0, s.y));
        Assert.Equal(spins, bodies.Select(b => b.angularVelocity));
    }
}
