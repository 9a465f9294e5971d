/*
 * Tracks the state of a round and reports each change. Setting GameState fires the static
 * GameStateChanged event with the new state first and the old one second. StartGame moves the
 * state to Playing. While enabled, the manager listens to PlayerController.PlayerDied and moves to
 * GameOver when it fires. Awake sets Instance.
 */
using System;
using UnityEngine;

public enum GameState { Waiting, Playing, GameOver }
public enum GameMode { CollectCoins, Hard }
public enum DayNightSystem { Day, Night }

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public static event Action<GameState, GameState> GameStateChanged;

    public DayNightSystem dayNight;
    public Transform playerRotatePoint;
    public ParticleSystem burnParticle;

    private GameState gameState = GameState.Waiting;

    public GameState GameState
    {
        get { return gameState; }
        private set
        {
            GameState oldState = gameState;
            gameState = value;
            // This fires even when the new value equals the old one.
            GameStateChanged?.Invoke(value, oldState);
        }
    }

    public GameMode GameMode { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        PlayerController.PlayerDied += OnPlayerDied;
    }

    /// <summary>
    /// The event is static, so a disabled manager would keep receiving deaths without this removal.
    /// </summary>
    private void OnDisable()
    {
        PlayerController.PlayerDied -= OnPlayerDied;
    }

    public void StartGame()
    {
        GameState = GameState.Playing;
    }

    private void OnPlayerDied()
    {
        GameState = GameState.GameOver;
    }
}
