using System;

/// <summary>
/// Takes the user's go-ahead for an update from one version to another: the update checker downloads it.
/// </summary>
internal sealed class UpdateDownloader
{
	private readonly Version currentVersion;
	private readonly Version latestVersion;
	private readonly string downloadUrl;

	internal UpdateDownloader(Version currentVersion, Version latestVersion, string downloadUrl)
	{
		this.currentVersion = currentVersion;
		this.latestVersion = latestVersion;
		this.downloadUrl = downloadUrl;
	}

	internal void Show()
	{
		Logger.Log("Downloading version " + latestVersion + " (this is " + currentVersion + ") from " + downloadUrl);
		GameEngine.UpdateChecker.StartDownload();
	}
}
