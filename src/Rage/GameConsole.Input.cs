/*
 * Turns raw keyboard state into edits of the console's one-line input buffer, moves through
 * command history, and works out autocompletion options for the text at the caret. PollKeyboard
 * scans the key-state array for a new press or an auto-repeat of the last key and passes it to
 * ProcessKeyPress. ProcessKeyPress branches on the key to move the caret, change the selection,
 * delete, submit, use the clipboard or insert text. Most edits end in UpdateCompletion, which
 * splits the text before the caret into a command name and argument position, picks an
 * autocompleter, and filters and ranks its options into completionOptions. Completion state and
 * SelectedIndex change under RenderLock, while scrolling and SetInputText lock outputLines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rage.ConsoleCommands;

namespace Rage
{
    public partial class GameConsole : HookMarshalByRefObject
    {
        /// <summary>
        /// Handles one key event. Both a fresh press and each auto-repeat from PollKeyboard arrive
        /// here, so every branch may run many times for one held key. The keyboard state supplies
        /// the modifier flags, and the input manager is handed to InsertKeyText to turn a key into
        /// text.
        /// </summary>
        private void ProcessKeyPress(Keys key, KeyboardState state)
        {
            InputManager frame = GameEngine.Input;
            switch (key)
            {
                case Keys.Up:
                    // Ctrl+Up always walks history. Without Ctrl, Up moves the completion
                    // highlight when completion is enabled and falls back to history otherwise;
                    // Down mirrors this below.
                    if (state.IsControlDown)
                    {
                        ShowPreviousHistoryItem();
                    }
                    else
                    {
                        lock (RenderLock)
                        {
                            if (IsAutoCompleteEnabled)
                            {
                                SelectedIndex--;
                            }
                            else
                            {
                                ShowPreviousHistoryItem();
                            }
                        }
                    }
                    break;

                case Keys.Down:
                    if (state.IsControlDown)
                    {
                        ShowNextHistoryItem();
                    }
                    else
                    {
                        lock (RenderLock)
                        {
                            if (IsAutoCompleteEnabled)
                            {
                                SelectedIndex++;
                            }
                            else
                            {
                                ShowNextHistoryItem();
                            }
                        }
                    }
                    break;

                case Keys.PageUp:
                    // Moves the completion highlight 30 entries when completion is active and Ctrl
                    // is not held. Otherwise it scrolls the output, one screenful at a time or,
                    // with Ctrl, straight to the top.
                    if (IsAutoCompleteEnabled && !state.IsControlDown)
                    {
                        lock (RenderLock)
                        {
                            SelectedIndex -= 30;
                        }
                    }
                    else
                    {
                        lock (outputLines)
                        {
                            if (!state.IsControlDown)
                            {
                                // Scrolling is skipped when all output already fits. Example: with
                                // MaxVisibleLines 20, ScrollIndex 35 becomes 15, and ScrollIndex
                                // 12 is clamped to 0.
                                if (outputLines.Count > MaxVisibleLines)
                                {
                                    ScrollIndex = Math.Max(ScrollIndex - MaxVisibleLines, 0);
                                }
                            }
                            else
                            {
                                ScrollIndex = 0;
                            }
                        }
                    }
                    break;

                case Keys.PageDown:
                    if (IsAutoCompleteEnabled && !state.IsControlDown)
                    {
                        lock (RenderLock)
                        {
                            SelectedIndex += 30;
                        }
                    }
                    else
                    {
                        lock (outputLines)
                        {
                            if (!state.IsControlDown)
                            {
                                if (outputLines.Count > MaxVisibleLines)
                                {
                                    // Clamped so the last page stays full: with 100 lines and 20
                                    // visible, ScrollIndex 75 becomes min(95, 80) = 80.
                                    ScrollIndex = Math.Min(ScrollIndex + MaxVisibleLines, outputLines.Count - MaxVisibleLines);
                                }
                            }
                            else
                            {
                                ClampScroll();
                            }
                        }
                    }
                    break;

                case Keys.Left:
                    // Ctrl jumps to the previous word boundary, otherwise one character left. The
                    // result is clamped at 0, so a caret at the start stays put.
                    int newCaretPos = state.IsControlDown ? FindWordBoundary(true) : CursorIndex - 1;
                    if (newCaretPos < 0)
                    {
                        newCaretPos = 0;
                    }
                    // With Shift the new position goes to SelectionEnd2 instead of the caret, so
                    // the selection grows or shrinks from its anchor, which is not touched here.
                    if (state.IsShiftDown)
                    {
                        SelectionEnd2 = newCaretPos;
                    }
                    else
                    {
                        CursorIndex = newCaretPos;
                    }
                    // Moving the caret can change which argument it sits in, so the completion
                    // options are recomputed.
                    this.UpdateCompletion();
                    break;

                case Keys.Right:
                    int newCaretPos2 = state.IsControlDown ? FindWordBoundary(false) : CursorIndex + 1;
                    if (newCaretPos2 > InputBuffer.Length)
                    {
                        newCaretPos2 = InputBuffer.Length;
                    }
                    if (state.IsShiftDown)
                    {
                        SelectionEnd2 = newCaretPos2;
                    }
                    else
                    {
                        CursorIndex = newCaretPos2;
                    }
                    this.UpdateCompletion();
                    break;

                case Keys.Home:
                    if (state.IsShiftDown)
                    {
                        SelectionEnd2 = 0;
                    }
                    else
                    {
                        CursorIndex = 0;
                    }
                    this.UpdateCompletion();
                    break;

                case Keys.End:
                    if (state.IsShiftDown)
                    {
                        SelectionEnd2 = InputBuffer.Length;
                    }
                    else
                    {
                        CursorIndex = InputBuffer.Length;
                    }
                    this.UpdateCompletion();
                    break;

                case Keys.Return:
                    this.SubmitInput();
                    break;

                case Keys.Back:
                    // The selection state is read before ResetSelection runs. When text was
                    // selected, ResetSelection is the whole effect of the key, and the character
                    // delete below runs only when nothing was selected.
                    bool hadNoSelection = SelectionStart == SelectionEnd;
                    ResetSelection();
                    if (hadNoSelection && this.CursorIndex > 0)
                    {
                        if (!state.IsControlDown)
                        {
                            // Plain Backspace moves every character after the caret one place left
                            // and shortens the buffer by one. Example: 'abcd' with caret 2 becomes
                            // 'acd' with caret 1.
                            this.CursorIndex--;
                            for (int i = this.CursorIndex; i < this.InputBuffer.Length - 1; i++)
                            {
                                this.InputBuffer[i] = this.InputBuffer[i + 1];
                            }
                            this.InputBuffer.Length--;
                        }
                        else
                        {
                            // Ctrl+Backspace selects from the previous word boundary to the old
                            // caret and hands that range to ResetSelection, reusing the selection
                            // path to remove a whole word.
                            int originalCaretPos = CursorIndex;
                            this.CursorIndex = FindWordBoundary(true);
                            SelectionAnchor = originalCaretPos;
                            SelectionEnd2 = CursorIndex;
                            ResetSelection();
                        }
                    }
                    // An emptied buffer turns completion off; otherwise the options are refreshed
                    // for the new text.
                    if (this.InputBuffer.Length < 1)
                    {
                        this.IsAutoCompleteEnabled = false;
                    }
                    else
                    {
                        this.UpdateCompletion();
                    }
                    break;

                case Keys.Delete:
                    bool hadNoSelection2 = SelectionStart == SelectionEnd;
                    ResetSelection();
                    if (!hadNoSelection2) //i.e. if there was a selection, there is already nothing selected and we can return early.
                    {
                        break;
                    }
                    // Plain Delete removes the character at the caret without moving the caret,
                    // and does nothing when the caret is at the end of the buffer.
                    if (!state.IsControlDown)
                    {
                        if (this.CursorIndex < this.InputBuffer.Length)
                        {
                            for (int i = CursorIndex; i < this.InputBuffer.Length - 1; i++)
                            {
                                InputBuffer[i] = InputBuffer[i + 1];
                            }
                            this.InputBuffer.Length--;
                        }
                    }
                    else
                    {
                        // Ctrl+Delete selects from the caret to the next word boundary and hands
                        // that range to ResetSelection, the same way Ctrl+Backspace works in the
                        // other direction.
                        int originalCaretPos = CursorIndex;
                        CursorIndex = FindWordBoundary(false);
                        SelectionAnchor = originalCaretPos;
                        SelectionEnd2 = CursorIndex;
                        ResetSelection();
                    }
                    break;

                //This is something that we don't want special handling for.
                case Keys.Cancel:
                    break;

                default:
                    if (key == Keys.Space)
                    {
                        // While completion is active, Space first accepts the highlighted option
                        // if the token under the caret is not blank, and then inserts the space
                        // itself.
                        if (!state.IsControlDown)
                        {
                            if (this.IsAutoCompleteEnabled)
                            {
                                int index;
                                // index receives the start of the token under the caret, or -1
                                // when no start was found.
                                this.UpdateCompletion(out index);
                                if (index > -1)
                                {
                                    // Example: for 'spawn ad' with caret 8 and index 6 the checked
                                    // text is 'ad', which is not blank, so the highlighted option
                                    // replaces it before the space goes in.
                                    if (!string.IsNullOrWhiteSpace(this.InputBuffer.ToString().Substring(index, CursorIndex - index)))
                                    {
                                        ApplyCompletion(index);
                                        InsertKeyText(key, frame);
                                        ResetCompletion();
                                    }
                                    else
                                    {
                                        InsertKeyText(key, frame);
                                    }
                                }
                                else
                                {
                                    InsertKeyText(key, frame);
                                }
                            }
                            else
                            {
                                InsertKeyText(key, frame);
                            }
                        }
                        // Runs even for Ctrl+Space, which inserts nothing. Because ResetCompletion
                        // sets IsAutoCompleteEnabled to true, Ctrl+Space turns completion back on
                        // after it was switched off.
                        ResetCompletion();
                    }
                    else if (key == Keys.Tab || key == Keys.LButton)
                    {
                        // Tab and LButton accept the highlighted option. Without completion, Tab
                        // inserts its key text (InsertText turns a tab into four spaces) and
                        // LButton does nothing.
                        if (this.IsAutoCompleteEnabled)
                        {
                            int index;
                            this.UpdateCompletion(out index);
                            this.ApplyCompletion(index);
                            ResetCompletion();
                        }
                        else if (key != Keys.LButton)
                        {
                            InsertKeyText(key, frame);
                            this.UpdateCompletion();
                        }
                    }
                    else
                    {
                        // InsertKeyText still runs after these Ctrl shortcuts for every key in
                        // this branch, using whatever text GetKeyText gives for that key.
                        if (key == Keys.V && state.IsControlDown)
                        {
                            string str = Game.ClipboardText;
                            InsertText(str);
                            // The clipboard text is pasted first. The warning follows only when
                            // that text has a line feed and the message, looked up by its name,
                            // has not been disabled.
                            if (!GameEngine.IsMessageDisabled("MultilinePasteWarning") && str.Contains('\n'))
                            {
                                const string htmltext = @"<html>
<head>
<title>Paste Warning</title>
</head>
<body>
<h1 align=""center"">Paste Warning</h1>
<p align=""center"">You are about to paste multiline text into the console. This may cause undesired results.
  In order to paste multiline text from your clipboard, use <i>Ctrl+Shift+V</i>.</p>
<p align=""center"">You can disable this warning in RagePluginHook.ini.</p>
<br/>
<p align=""center""><a href=""action:close"">Close this message</a></p>
</body>
</html>";
                                GameEngine.ShowHtmlMessage("MultilinePasteWarning", "Paste Warning", htmltext, 0f, WarningColor);
                            }
                        }
                        else if (key == Keys.C && state.IsControlDown)
                        {
                            Game.ClipboardText = SelectedText;
                        }
                        else if (key == Keys.X && state.IsControlDown)
                        {
                            // Cut copies the selection to the clipboard and then lets
                            // ResetSelection act on it.
                            Game.ClipboardText = SelectedText;
                            this.ResetSelection();
                        }
                        else if (key == Keys.A && state.IsControlDown)
                        {
                            // Ctrl+A anchors the selection at 0 and extends it to the buffer end
                            // without assigning CursorIndex.
                            this.SelectionAnchor = 0;
                            this.SelectionEnd2 = this.InputBuffer.Length;
                        }
                        this.InsertKeyText(key, frame);
                        // When completion is off and this key produced the first character,
                        // ResetCompletion switches it back on, so typing into an empty line starts
                        // suggestions again.
                        if (!IsAutoCompleteEnabled && this.InputBuffer.Length == 1)
                        {
                            ResetCompletion();
                        }
                        this.UpdateCompletion();
                    }
                    break;
            }
            // Every handled key restarts the caret blink timer. PollKeyboard also measures its
            // repeat interval from this tick.
            this.LastBlinkTick = GameEngine.GetTickCount();
        }

        /// <summary>
        /// Replaces the whole input under the outputLines lock and flags a redraw. The caret and
        /// the selection are not adjusted here.
        /// </summary>
        internal void SetInputText(string text)
        {
            lock (outputLines)
            {
                InputBuffer.Clear();
                InputBuffer.Append(text);
                needsRedraw = true;
            }
        }

        /// <summary>
        /// Submits the current line of text to the console.
        /// </summary>
        private void SubmitInput()
        {
            // The trimmed line is what gets saved, echoed and queued. Blank input returns before
            // anything changes, so the buffer keeps its whitespace.
            string line = InputBuffer.ToString();
            line = line.Trim();

            //This is just an extra check to handle accidental pressing of the Enter key.
            if (line.Length < 1)
            {
                return;
            }

            //Don't add duplicate commands to history, or add blank commands.
            //You can still submit a command multiple times in a row, you just need to have a non-matching command inbetween.
            if (line != Enumerable.LastOrDefault(PendingMessages) && !string.IsNullOrEmpty(line))
            {
                // PendingMessages serves as the history list here; a line is saved only when it
                // differs from the list's last entry.
                SaveCommandHistory(line);
            }

            InputBuffer.Clear();
            Print(line);

            // While the update fiber is still running, a notice is printed that the command will
            // wait.
            // Not updateFiber?.IsAlive: Mono runs a member called through ?. on the local proxy of another
            // domain's fiber instead of in that domain.
            if (updateFiber != null && updateFiber.IsAlive)
            {
                // The first completion candidate names what is being waited on, and a generic text
                // is used when there are none.
                string rq = "Waiting for " + (Enumerable.FirstOrDefault(completionCandidates) ?? "a remote command") + "...\n";
                Print(rq);
            }

            // The line is queued, not run here. Afterwards historyIndex is set back to -1, and the
            // caret and completion are reset for the next line.
            EnqueueCommandLine(line);
            historyIndex = -1;
            CursorIndex = 0;
            IsAutoCompleteEnabled = false;
        }

        /// <summary>
        /// Appends a line to the in-memory history and mirrors it into the GameConsole.History
        /// section of the settings file, with numbered key names.
        /// </summary>
        private void SaveCommandHistory(string line)
        {
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            bool removedOldest = false;
            // Drops one entry from the front once the list is over MaxHistoryLines before adding
            // the new one, which keeps the list's growth bounded.
            if (PendingMessages.Count > MaxHistoryLines)
            {
                PendingMessages.RemoveAt(0);
                removedOldest = true;
            }
            PendingMessages.Add(line);
            InitializationFile ini = GameEngine.GetSettingsFile();
            // The new key name is the current number of keys. Example: keys 0 to 4 give the name
            // '5'.
            int historyKeyCount = ini.GetKeyNames("GameConsole.History").Length;
            string keyName = historyKeyCount.ToString();
            // If that name is already taken, the keys cannot be a gapless 0 to n-1 run, so the
            // section is deleted and rewritten from the in-memory list in order.
            if (ini.DoesKeyExist("GameConsole.History", keyName))
            {
                ini.DeleteSection("GameConsole.History");
                int i = -1;
                foreach (string historyItem in PendingMessages)
                {
                    i++;
                    ini.Write("GameConsole.History", i.ToString(), historyItem);
                }
            }
            else
            {
                // Otherwise the line is written under the count name, and when the oldest entry
                // was dropped, a key with that name is deleted first.
                if (removedOldest)
                {
                    ini.DeleteKey("GameConsole.History", keyName);
                }
                ini.Write("GameConsole.History", keyName, line);
            }
        }

        /// <summary>
        /// Returns the caret position of the word boundary left or right of the caret. Whitespace
        /// next to the caret is passed over first. The scan then stops at the first character that
        /// is not a letter or digit and returns the index just after it, or 0 or the text length
        /// when it reaches the end. Example: 'ab cd' with caret 5, going left, starts at 'd',
        /// passes 'c', stops at the space at 2 and returns 3.
        /// </summary>
        private int FindWordBoundary(bool goingLeft)
        {
            string rawText = InputBuffer.ToString();
            int from = CursorIndex;
            int index = goingLeft ? from - 1 : from;

            bool first = true;
            int end;
            for (end = index; goingLeft ? end >= 0 : end < rawText.Length; end = (goingLeft ? end - 1 : end + 1))
            {
                char c = rawText[end];
                if (first)
                {
                    if (!char.IsWhiteSpace(c))
                    {
                        first = false;
                    }
                }
                else if (!char.IsLetterOrDigit(c))
                {
                    return end + 1;
                }
            }

            if (goingLeft)
            {
                return 0;
            }
            return rawText.Length;
        }

        /// <summary>
        /// Reads or replaces the selected range, using the start and end positions that
        /// GetStartAndEndCaretPos reports.
        /// </summary>
        internal string SelectedText 
        {
            get
            {
                GetStartAndEndCaretPos(out int startCaretPos, out int endCaretPos);
                return InputBuffer.ToString().Substring(startCaretPos, endCaretPos - startCaretPos);
            }
            set 
            {
                // The setter does nothing without a selection, so it never inserts text at a bare
                // caret.
                if (SelectionStart == SelectionEnd)
                {
                    return;
                }
                GetStartAndEndCaretPos(out int startCaretPos, out int endCaretPos);
                // The text after the selection is saved, the buffer is cut at the selection start,
                // and the new value (null adds nothing) and the saved tail are appended. The caret
                // lands at the selection start.
                char[] text = new char[this.InputBuffer.Length - endCaretPos];
                InputBuffer.CopyTo(endCaretPos, text, 0, text.Length);
                InputBuffer.Length = startCaretPos;
                if (value != null)
                {
                    InputBuffer.Append(value);
                }
                InputBuffer.Append(text);
                CursorIndex = startCaretPos;
            }
        }

        /// <summary>
        /// Puts the highlighted option over the text from index to the caret: it selects that range
        /// and then calls InsertText, which calls ResetSelection before inserting. A negative index
        /// counts as 0.
        /// </summary>
        private void ApplyCompletion(int index)
        {
            if (index < 0)
            {
                index = 0;
            }
            ConsoleCommands.AutoCompletionOption[] options = this.completionOptions;
            int selectedOption = this.SelectedIndex;
            // A SelectedIndex past the end of the options leaves the input unchanged and
            // completion enabled.
            AutoCompletionOption optionToInsert = selectedOption < options.Length ? options[selectedOption] : null;

            if (optionToInsert != null)
            {
                IsAutoCompleteEnabled = false;
                SelectionAnchor = index;
                SelectionEnd2 = this.CursorIndex;
                string textToInsert = optionToInsert.Value;
                // An option containing whitespace is wrapped in double quotes so it stays one
                // argument, matching the quote handling in UpdateCompletion.
                if (textToInsert.Any((char c) => char.IsWhiteSpace(c)))//Text does contain whitespace, so it needs quotes.
                {
                    textToInsert = '"' + textToInsert + '"';
                }
                InsertText(textToInsert);
            }
        }

        private void InsertKeyText(Keys key, InputManager frame)
        {
            // The key becomes text using the current keyboard state. When that text is a carriage
            // return and completion is active, the highlighted option is applied before the text
            // itself is inserted.
            string keystr = frame.GetKeyText(key, frame.CurrentKeyboardState);
            if (IsAutoCompleteEnabled)
            {
                if (keystr == "\r")
                {
                    int selectedIndex;
                    this.UpdateCompletion(out selectedIndex);
                    this.ApplyCompletion(selectedIndex);
                    this.ResetCompletion();
                }
            }
            InsertText(keystr);
        }

        /// <summary>
        /// Sends a string for the console to process, as if it was typed into the console.
        /// </summary>
        internal void InsertText(string c)
        {
            // Null or empty text is ignored. Newlines in the platform form become '\n' and each
            // tab becomes four spaces before insertion, and the caret moves on by the length of
            // the changed text.
            if (!string.IsNullOrEmpty(c))
            {
                c = c.Replace(Environment.NewLine, "\n");
                c = c.Replace("\u0009", "    "); //Replace tabs with spaces
                ResetSelection();

                if (this.CursorIndex == this.InputBuffer.Length)
                {
                    this.InputBuffer.Append(c);
                    this.CursorIndex += c.Length;
                }
                else //Need to insert string mid-command instead of at the end of the existing text.
                {
                    // For an insert in mid-buffer, the tail after the caret is copied out, the
                    // buffer is cut at the caret, and the new text plus the tail are appended.
                    // Example: 'ad' with caret 1 and the text 'bc' gives 'abcd' with caret 3.
                    char[] remainingText = new char[InputBuffer.Length - CursorIndex];
                    InputBuffer.CopyTo(CursorIndex, remainingText, 0, remainingText.Length);
                    InputBuffer.Length = CursorIndex;
                    InputBuffer.Append(c);
                    InputBuffer.Append(remainingText);
                    CursorIndex += c.Length;
                }
            }
        }

        /// <summary>
        /// Each call handles at most one newly pressed key and then applies auto-repeat to the last
        /// key. A null input manager falls back to GameEngine.Input.
        /// </summary>
        private void PollKeyboard(InputManager frame)
        {
            if (frame == null)
            {
                frame = GameEngine.Input;
            }
            byte[] keystates = frame.CurrentKeyboardState.KeyStates;

            // Index 0 is skipped because it maps to Keys.None. The modifier keys are skipped
            // because they only matter as flags in the keyboard state.
            for (int i = 1; i < keystates.Length; i++)
            {
                Keys key = (Keys)i;

                if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu ||
                    key == Keys.LControlKey || key == Keys.RControlKey || key == Keys.LShiftKey ||
                    key == Keys.RShiftKey ||key == Keys.LMenu || key == Keys.RMenu)
                {
                    continue;
                }

                bool isDown = pressedKeys.Contains(key);

                // The 0x80 bit marks the key as held down.
                if ((keystates[i] & 0x80) != 0)
                {
                    // A held key not yet in pressedKeys is a new press. It is handled at once and
                    // the loop stops, so later keys wait for the next call.
                    if (!isDown)
                    {
                        lastKey = key;
                        lastKeyTime = GameEngine.GetTickCount();
                        ProcessKeyPress(lastKey, frame.CurrentKeyboardState);
                        pressedKeys.Add(key);
                        break;
                    }
                }
                else if (isDown)
                {
                    // A released key is removed so that its next press counts as new.
                    pressedKeys.Remove(key);
                }
            }

            if (lastKey != Keys.None)
            {
                if ((keystates[(int)lastKey] & 0x80) != 0)
                {
                    ulong curTime = GameEngine.GetTickCount();
                    // Repeat starts once repeatDelay ticks have passed since the first press, then
                    // fires only when more than repeatInterval ticks have passed since
                    // LastBlinkTick, which each ProcessKeyPress call updates. Example: with delay
                    // 500, interval 30 and a press at tick 1000, repeats begin after tick 1500 and
                    // then come more than 30 ticks apart.
                    if (curTime > lastKeyTime + repeatDelay && curTime > LastBlinkTick + repeatInterval)
                    {
                        ProcessKeyPress(lastKey, frame.CurrentKeyboardState);
                    }
                }
                else
                {
                    // Once the repeating key is released, repeat stops until another key is newly
                    // pressed.
                    lastKey = Keys.None;
                }
            }
        }

        /// <summary>
        /// Turns completion on, clears the cached command, parameter, options and highlight, and
        /// then recomputes the options for the current text.
        /// </summary>
        private void ResetCompletion()
        {
            lock (RenderLock)
            {
                IsAutoCompleteEnabled = true;
                currentCommand = null;
                currentParameter = null;
                completionOptions = ConsoleCommandAutoCompleter.EmptyOptions;
                SelectedIndex = 0;
                this.UpdateCompletion();
            }
        }

        private void UpdateCompletion()
        {
            this.UpdateCompletion(out _);
        }

        /// <summary>
        /// Finds the start of the command under the caret, works out which argument the caret is
        /// in, chooses an autocompleter for it, and then filters and ranks its options. The out
        /// value is argEnd when an argument was found and argStart otherwise, or -1 when completion
        /// is off.
        /// </summary>
        private void UpdateCompletion(out int i)
        {
            if (!IsAutoCompleteEnabled)
            {
                i = -1;
                return;
            }

            lock (RenderLock)
            {
                string text = InputBuffer.ToString();

                //We need to find out if we're in the middle of quotes
                bool inString = text.Substring(0, CursorIndex).Count(c => c == '"') % 2 != 0;
                // argStart becomes the start of the current command: the position after the
                // nearest ';' outside quotes (with whitespace passed over), or 0. It stays -1 if
                // the scan reaches neither, for example with the caret at 0.
                int argStart = -1;
                for (int i2 = CursorIndex - 1; i2 >= 0; i2--)
                {
                    char c = text[i2];
                    char prev = i2 > 0 ? text[i2 - 1] : '\0';
                    if (inString)
                    {
                        if (c == '"')
                        {
                            // Inside quotes, a doubled quote counts as an escaped quote, so both
                            // characters are passed over.
                            if (prev == '"')
                            {
                                i2--;
                                continue;
                            }
                            inString = false;
                            continue;
                        }
                    }
                    else
                    {
                        if (i2 == 0)
                        {
                            argStart = i2;
                            break;
                        }
                        if (c == ';')
                        {
                            argStart = i2 + 1;
                            while (argStart < CursorIndex && char.IsWhiteSpace(text[argStart]))
                            {
                                argStart++;
                            }
                            break;
                        }
                        if (c == '"')
                        {
                            inString = true;
                            continue;
                        }
                    }
                }

                string command = null;
                int argStart2 = -1;
                int argEnd = -1;
                string argContext = null;

                if (argStart > -1)
                {
                    argContext = text.Substring(argStart, CursorIndex - argStart);

                    // Walks the command text to count arguments, where each whitespace run outside
                    // quotes ends a token. The first run fixes command as the text before it.
                    // argStart2 ends as the zero-based index of the argument under the caret (-1
                    // while still on the command name), and argEnd as the buffer position after
                    // the first whitespace of the latest run. Example: 'spawn ad' with caret 8
                    // gives command 'spawn', argStart2 0 and argEnd 6.
                    bool whitespace = true;
                    inString = false;
                    for (int i2 = 0; i2 < argContext.Length; i2++)
                    {
                        char c = argContext[i2];
                        char next = i2 < argContext.Length - 1 ? argContext[i2 + 1] : '\0';
                        if (whitespace)
                        {
                            if (!char.IsWhiteSpace(c))
                            {
                                whitespace = false;
                            }
                            else continue;
                        }
                        if (inString)
                        {
                            if (c == '"' && next != '"')
                            {
                                inString = false;
                            }
                            continue;
                        }

                        if (c == '"')
                        {
                            inString = true;
                            continue;
                        }
                        if (char.IsWhiteSpace(c))
                        {
                            if (argStart2 < 0)
                            {
                                command = argContext.Substring(0, i2).Trim();
                            }
                            whitespace = true;
                            argStart2++;
                            argEnd = i2 + argStart + 1;
                            continue;
                        }
                    }
                }

                // On the command name itself the command parser supplies the options, and the
                // cached command and parameter are cleared.
                if (argStart2 < 0)
                {
                    AutoCompleter = commandParser;
                    currentCommand = null;
                    currentParameter = null;
                }
                else
                {
                    ConsoleCommand command2 = this.FindCommand(command, true);
                    if (command2 != null)
                    {
                        List<ConsoleParameter> parameters = command2.Parameters;
                        // An argument index past the command's declared parameters leaves no
                        // autocompleter.
                        ConsoleParameter param = argStart2 < parameters.Count ? parameters[argStart2] : null;

                        if (param == null)
                        {
                            AutoCompleter = null;
                        }
                        else if (AutoCompleter == null || command2 != currentCommand || param != currentParameter)
                        {
                            // The autocompleter is looked up again only when none is set or the
                            // command or parameter has changed, so further keystrokes in the same
                            // argument reuse it.
                            currentCommand = command2;
                            currentParameter = param;

                            // A command with an owner gets its completer from the owning plugin;
                            // any other uses FindAutoCompleter.
                            if (command2.Owner != null)
                            {
                                AutoCompleter = command2.Owner.Plugin.GetAutoCompleterForConsoleCommandParameter(param);
                            }
                            else
                            {
                                AutoCompleter = FindAutoCompleter(param);
                            }
                        }
                    }
                    else
                    {
                        AutoCompleter = null;
                        currentCommand = null;
                        currentParameter = null;
                    }
                }

                if (AutoCompleter != null)
                {
                    // The prefix is the text from argEnd to the caret, or the whole command text
                    // when the caret is on the command name. The completer gets it untrimmed,
                    // while matching uses a trimmed upper-case copy.
                    string prefix = argEnd >= 0 ? text.Substring(argEnd, CursorIndex - argEnd) : (argContext ?? string.Empty);
                    AutoCompleter.UpdateOptions(prefix);
                    prefix = prefix.Trim().ToUpper();
                    AutoCompletionOption[] filteredOptions = AutoCompleter.Options.ToArray(); // Make copy to prevent concurrent iterations.
                    List<AutoCompletionOption> temp = new List<AutoCompletionOption>();
                    Dictionary<AutoCompletionOption, int> matchCounts = new Dictionary<AutoCompletionOption, int>();
                    foreach (AutoCompletionOption o in filteredOptions)
                    {
                        string filterText = o.FilterText;
                        // A filter text that contains the prefix anywhere is kept with a fixed
                        // count of 10000. An empty prefix is contained in every filter text, so
                        // then all options pass here.
                        if (filterText.ToUpper().Contains(prefix))
                        {
                            // Option is fully contained within our search and deserves a very high matched count
                            temp.Add(o);
                            matchCounts[o] = 10000;
                            continue;
                        }
                        // Otherwise the prefix characters are matched in order against the filter
                        // text. After a mismatch the scan skips ahead to the next upper-case
                        // letter or digit and tries again there, and the option is kept only if
                        // every prefix character matches before the filter text runs out. Example:
                        // 'GTV' against 'GetTheVehicle' matches G, skips 'et' to T, skips 'he' to
                        // V, and is kept with a count of 3.
                        int searchIndex = 0;
                        bool fullyMatched = true;
                        bool uppercaseMode = false;
                        int matched = 0;
                        for (int i2 = 0; i2 < filterText.Length + 1; i2++)
                        {
                            if (i2 >= filterText.Length)
                            {
                                fullyMatched = false;
                                break;
                            }
                            char c = filterText[i2];
                            char searchChar = prefix[searchIndex];
                            if (uppercaseMode)
                            {
                                bool isPossibleWordBoundary = char.IsUpper(c);
                                if (!isPossibleWordBoundary && char.IsDigit(c))
                                {
                                    if (char.IsDigit(i2 <= filterText.Length - 1 ? filterText[i2] : '\0'))
                                    {
                                        isPossibleWordBoundary = true;
                                    }
                                }
                                if (isPossibleWordBoundary)
                                {
                                    uppercaseMode = false;
                                    i2--;
                                }
                                continue;
                            }
                            if (!(char.ToUpper(searchChar).Equals(char.ToUpper(c))))
                            {
                                uppercaseMode = true;
                                continue;
                            }
                            matched++;

                            searchIndex++;
                            if (searchIndex > prefix.Length - 1)
                            {
                                break;
                            }
                        }
                        if (fullyMatched)
                        {
                            temp.Add(o);
                            matchCounts[o] = matched;
                        }
                    }
                    AutoCompletionOption[] tmp = temp.ToArray();
                    temp.Clear();
                    // Ranked by higher Priority first, then by whether the filter text starts with
                    // the prefix, then by higher match count, and then by shorter filter text.
                    foreach (var x in
                        tmp.OrderByDescending(a => a.Priority)
                            .ThenByDescending(a => a.FilterText.ToUpper().StartsWith(prefix))
                            .ThenByDescending(a => matchCounts[a])
                            .ThenBy(f => f.FilterText.Length))
                    {
                        temp.Add(x);
                    }

                    this.completionOptions = temp.ToArray();
                    this.SelectedIndex = this.SelectedIndex;
                    temp.Clear();
                    temp = null;
                }
                else
                {
                    // Without a completer the option list is emptied, so nothing is offered.
                    this.completionOptions =
                        ConsoleCommandAutoCompleter.EmptyOptions;
                }
                i = argEnd > -1 ? argEnd : argStart;
            }
        }
    }
}
