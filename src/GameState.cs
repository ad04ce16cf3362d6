/// <summary>
/// The game's states; GameManage enters each one through EventKey.SwitchGameState.
/// </summary>
public enum GameState
{
    Landing,
    Hall,
    Room,
    Settlement
}
