namespace QuaneRen.Devices.Kiosks.iCheck
{
  /// <summary>
  /// Six levels of timeouts on the terminal.
  /// </summary>
  internal enum TimeoutLevel
  {
    /// <summary>
    /// Values run from zero to five, one below the level number.
    /// </summary>
    Level1 = 0,
    Level2 = 1,
    Level3 = 2,
    Level4 = 3,
    Level5 = 4,
    Level6 = 5
  }

}
