using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Rage.D3D.Native;

/// <summary>
/// The hook's drawing in the game: where the game's swap chain is, and the messages the hook shows on
/// screen (message cards, notice panels and the notification overlay), which Canvas draws each frame.
/// </summary>
public static partial class GameEngine
{
    /// <summary>Places in the game's memory that the hook reads directly.</summary>
    internal sealed unsafe class EngineAddresses
    {
        /// <summary>The game's pointer to its swap chain.</summary>
        internal IntPtr* SwapChain;
    }

    private static EngineAddresses addresses;

    internal static unsafe EngineAddresses Addresses
    {
        get
        {
            if (addresses == null)
            {
                // The game stand-in keeps its swap chain pointer in unmanaged memory, as the game does.
                IntPtr* swapChain = (IntPtr*)Marshal.AllocHGlobal(IntPtr.Size);
                *swapChain = new IntPtr(D3DHook.SwapChain);
                addresses = new EngineAddresses { SwapChain = swapChain };
            }
            return addresses;
        }
    }

    /// <summary>Whether the game runs embedded in another window; the input focus then comes from Canvas.HasFocus.</summary>
    internal static bool IsEmbedded { get; set; }

    /// <summary>The message cards on screen, oldest first. Every access holds the list's lock.</summary>
    internal static List<MessageCard> MessageCards { get; } = new List<MessageCard>();

    /// <summary>The notice panels on screen. Every access holds the list's lock.</summary>
    internal static List<NoticePanel> Notices { get; } = new List<NoticePanel>();

    /// <summary>The overlay of notifications, made by the first ShowMessage.</summary>
    internal static NotificationOverlay Notifications { get; set; }

    /// <summary>
    /// Shows a message card, which slides in at the top-left, plays its sound and stays up for its reading
    /// time. With writeToLog the message is logged as well.
    /// </summary>
    internal static MessageCard DisplayMessage(string message, string title, bool writeToLog = true)
    {
        if (writeToLog)
        {
            Logger.Log(title + ": " + message);
        }
        MessageCard card = new MessageCard(0f, 16f, title, message, false);
        card.X = -card.Width;
        lock (MessageCards)
        {
            MessageCards.Add(card);
        }
        card.PlaySound();
        return card;
    }

    /// <summary>Adds a line to the notification overlay.</summary>
    internal static void ShowMessage(string message)
    {
        if (Notifications == null)
        {
            Notifications = new NotificationOverlay();
        }
        Notifications.AddNotification(message);
    }

    /// <summary>
    /// Shows an HTML page as a notice panel centred near the top of the screen: its title, and the text of
    /// its body without the markup. The panel has its own colours and reading time, so color and the time
    /// given are not used; the caller checks name against the disabled messages.
    /// </summary>
    internal static void ShowHtmlMessage(string name, string title, string html, float time, Color color)
    {
        string text = Regex.Replace(html, "<head>.*?</head>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
        // Headings, paragraphs and line breaks end a line; other markup is dropped.
        text = Regex.Replace(text, @"<(br|/p|/h\d|/div)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, "<[^>]+>", string.Empty);
        text = Regex.Replace(WebUtility.HtmlDecode(text), @"\s*\n\s*", "\n").Trim();
        NoticePanel notice = new NoticePanel(text, title, (Canvas.Size.Width - 866f) / 2f, 96f);
        lock (Notices)
        {
            Notices.Add(notice);
        }
    }
}
