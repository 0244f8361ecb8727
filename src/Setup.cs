/*
 * Abstract build configuration: a subclass must supply the lobby server address, a default save
 * and the progress and level-config deserializers, and may override defaults for stars, analytics,
 * statistics, ads, editor, screen and focus options.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Setup
{
    /// <summary>
    /// Plain fields, unlike the virtual properties below, can be changed on each instance without
    /// subclassing.
    /// </summary>
    public bool statisticEnabled = true;
    public int levelOfStatistic = 1;
	public bool fakeFriendsForced;
	public abstract System.String LobbyServerAddress { get; }

    public virtual int maxStars { get { return 3;} }

    public virtual bool logAnalytics { get { return true; } }


    public virtual bool hasRealCampaignsOnWorldMap { get { return false; } }

    public virtual bool mergeSaveFormats { get { return false; } }

    public virtual bool LegacyDeviceUniqueIdentifier { get { return false; } }

    public virtual bool editorEnabled { get { return false; } }

    /// <summary>
    /// Builds a new empty list on every read, so a caller's additions are not kept.
    /// </summary>
    public virtual List<Race> AllowedRaces { get { return new List<Race>(); } }

    public virtual bool levelUpdatesEnabled { get { return false; } }

    /// <summary>
    /// Iterator yielding only PHP by default, restarted on each enumeration.
    /// </summary>
    public virtual IEnumerable<StatisticsKind> statisticsKind { get { yield return StatisticsKind.PHP; } }

    public virtual string ignoreIp { get { return "x"; } }

    public virtual string splunkDomain { get { return "logger.gamestudio.example"; } }

    public virtual int splunkPort { get { return 8044; } }

    public virtual string LobbyServersUrl { get { return String.Empty; } }

    public abstract ProgressAbstract CreateDefaultSave();

    public abstract ProgressAbstract DeserializeProgress(string json);

    public abstract LevelConfigAbstract DeserializeLevelConfig(string json, GameObject go, out LevelConfigAbstract result);

	public virtual bool allowFullScreen { get { return false; } }

	public virtual bool allowShortCuts { get { return false; } }

	public virtual bool fakeFriends { get { return false; } }

	public virtual bool ShowAds() { return true; }

    /// <summary>
    /// Follows ShowAds by default, so overriding ShowAds alone also changes this result.
    /// </summary>
    public virtual bool ShowPremiumAndAdsPopup() { return ShowAds(); }

	internal virtual bool allowScreenShots { get { return false; } }

	public virtual bool pauseOnLostFocus { get { return false; } }
}
