/// <summary>
/// Where TsAdsManager puts the banner: Top, or else the bottom.
/// </summary>
public enum AMPosition { Top, Bottom }

/// <summary>
/// The game's genre; TsAdsManager marks ad requests child-directed for Game2D.
/// </summary>
public enum GameType { Game2D, Game3D }

/// <summary>
/// The publishing account; TsAdsManager reads only its name.
/// </summary>
public enum AccountName { Default }
