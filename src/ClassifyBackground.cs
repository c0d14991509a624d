/// <summary>
/// Two background classes, b1 as 0 and b2 as 1, used as integers.
/// </summary>
internal enum ClassifyBackground {
    b1 = 0,
    b2 = 1
}
