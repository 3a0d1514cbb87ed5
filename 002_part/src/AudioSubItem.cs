/// <summary>
/// Enums giving a choice of how sub-items are picked and whether each is a clip or an item.
/// </summary>
public enum AudioPickSubItemMode
{
    Disabled,
    Random,
    RandomNotSameTwice,
    Sequence,
    SequenceWithRandomStart,
    AllSimultaneously,
    TwoSimultaneously,
    StartLoopSequenceWithFirst,
    RandomNotSameTwiceOddsEvens
}
public enum AudioSubItemType
{
    Clip,
    Item
}
