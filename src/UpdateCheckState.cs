using System;
using System.IO;
using System.Net;
using Rage;

/// <summary>
/// The update checker's conversation with the update server, whose address is the start's setting
/// <see cref="GameEngine.UpdateServer"/>. The server answers a check with two lines: the latest version and the
/// address its download is fetched from.
/// </summary>
internal partial class UpdateCheckState
{
	private UpdateInfo updateInfo;

	/// <summary>Raises the update dialog's drawing, once a frame.</summary>
	internal void OnRender()
	{
		FrameRender?.Invoke(this, graphicsArgs);
	}

	private sealed class UpdateInfo
	{
		public string DownloadUrl;
	}

	private sealed partial class UpdateDialog
	{
		public string tempFileName;

		/// <summary>Downloads the update into the temporary file, reporting progress in percent.</summary>
		internal void Download()
		{
			try
			{
				var request = WebRequest.Create(owner.updateInfo.DownloadUrl);
				using (WebResponse response = request.GetResponse())
				using (Stream source = response.GetResponseStream())
				using (FileStream target = File.Create(tempFileName))
				{
					var buffer = new byte[65536];
					long received = 0;
					int read;
					while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
					{
						target.Write(buffer, 0, read);
						received += read;
						var args = new DownloadEventArgs();
						HandlerCache.Instance.OnDownloadEvent(args);
						OnProgress(args, response.ContentLength > 0 ? received * 100.0 / response.ContentLength : 0.0);
					}
				}
				MarkSucceeded();
			}
			catch (Exception exception)
			{
				Logger.Log("The update could not be downloaded: " + exception.Message);
			}
			finally
			{
				isWaiting = false;
			}
		}
	}

	private sealed partial class VersionCheckState
	{
		/// <summary>Asks the update server for the latest version; with no server set, there is none.</summary>
		internal void FetchVersion()
		{
			try
			{
				if (GameEngine.UpdateServer != null)
				{
					using (var client = new WebClient())
					{
						string[] lines = client.DownloadString(GameEngine.UpdateServer).Split('\n');
						owner.updateInfo = new UpdateInfo { DownloadUrl = lines.Length > 1 ? lines[1].Trim() : null };
						fetchedVersion = new Version(lines[0].Trim());
					}
				}
			}
			catch (Exception exception)
			{
				Logger.Log("The update check failed: " + exception.Message);
			}
			finally
			{
				owner.IsChecking = false;
			}
		}
	}
}

/// <summary>A step of a download; its handlers take the progress separately.</summary>
internal sealed class DownloadEventArgs : EventArgs
{
}
