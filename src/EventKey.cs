/// <summary>
/// Keys of the events sent through EventDispatcher.
/// </summary>
public enum EventKey
{
    /// <summary>
    /// Members take implicit values from 0 in the order listed, so inserting or removing a key
    /// renumbers every key below it.
    /// </summary>
    AcquisitionOfNewSkin,
    CheckTheMap,
    ExitGame,
    LevelUpgrade,
    LotteryPricesDouble,
    OnSwitchTheLanguage,
    PassTheMap,
    RefreshLevel,
    RefreshLevelNode,
    RefreshLevelNodeNumber,
    RequestMovement,
    RequestMovementCallBack,
    ResetMotionState,
    SetRoleActive,
    ShopActive,
    ShowTheHall,
    SkipTheMap,
    SwitchGameState,
    SwitchTheSkin,
    Tooltip,
    Touch_Move,
    UnlockTheSkin,
    WantToSwitchTheSkin,
    setSkipViewActive
}
