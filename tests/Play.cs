using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameControllers;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the start builds and runs it, with its own PlayerPrefs folder and its prints kept.
/// </summary>
public sealed class Play : IDisposable
{
    public Scene scene;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string folder = Directory.CreateTempSubdirectory("tank-test").FullName;

    /// <param name="before">Runs before the launch, with this play's PlayerPrefs in place.</param>
    public Play(Action before = null)
    {
        Application.persistentDataPath = folder;
        Application.internetReachability = NetworkReachability.NotReachable;
        NotificationController.instance = new NotificationController();
        MoveJoystick.direction = Vector2.zero;
        before?.Invoke();
        Console.SetOut(output);
        Launch();
    }

    /// <summary>
    /// A new launch of the game on the same PlayerPrefs.
    /// </summary>
    public void Launch()
    {
        scene = Scene.Build();
        EngineLoop.Step(Scene.FrameTime);
    }

    public GameManager game => scene.game;
    public GuiControl gui => scene.gui;
    public Player player => scene.game.myPlayer;
    public string Output => output.ToString();

    /// <summary>
    /// Every shape and bullet in the arena's grid.
    /// </summary>
    public List<StaticEnemy> Grid => PoolManager.instance.map.SelectMany(cell => cell).ToList();

    public void Type(params string[] lines)
    {
        foreach (string line in lines)
            Program.Type(scene, line);
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineLoop.Step(Scene.FrameTime);
    }

    /// <summary>
    /// Puts a shape into the grid, standing still.
    /// </summary>
    public StaticEnemy Shape(StaticEnemyType type, float x, float y, float health)
    {
        var shape = new StaticEnemy { x = x, y = y, scale = 0.18f, health = health, type = type };
        PoolManager.instance.map[(int)y * 50 + (int)x].Add(shape);
        return shape;
    }

    /// <summary>
    /// Leaves only the player and the kept AI tanks in the arena, takes the shapes and bullets out
    /// of a square around a point and stops any push on the player, so nothing else gets in the way.
    /// </summary>
    public void Clear(Vector2 around, float half, params Player[] keep)
    {
        game.allPlayers.RemoveAll(p => !p.IsPlayer() && !keep.Contains(p));
        foreach (List<StaticEnemy> cell in PoolManager.instance.map)
        {
            List<StaticEnemy> gone = cell.FindAll(s => Mathf.Abs(s.x - around.x) < half && Mathf.Abs(s.y - around.y) < half);
            // A bullet out of life leaves the pool's list on the next frame too.
            gone.ForEach(s => s.bulletLifeTime = 0f);
            cell.RemoveAll(gone.Contains);
        }
        player.MoveVector = Vector2.zero;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }
}
