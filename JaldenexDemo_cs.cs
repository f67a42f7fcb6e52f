using UnityEngine;
using System;
using System.Collections.Generic;
using Jaldenex;

/// <summary>
/// Example script demonstrating usage of JaldenexManager class.
/// </summary>
public class JaldenexDemo_cs : MonoBehaviour
{
  #region Constants

  // Format for strings showing current time.
  private const string DateFormat = "yyyy-MM-dd HH:mm:ss.ffff";

  #endregion


  #region Private fields

  // Formatted version string on SDK.
  private string jaldenexVersion;

  // Formatted message from event.
  private string eventMessage;

  // Singleton class.
  private JaldenexManager jaldenexManager = JaldenexManager.Instance;

  // Dictionary of pending events.
  private Dictionary<string, EventData> pendingEvents = new Dictionary<string, EventData>();

  #endregion


  #region MonoBehaviour methods

  void Start(){
    jaldenexVersion = jaldenexManager.Version;

    // Clientside initializing of AppKey is currently not available.
    // Please, add AppKey through inspector while script is attached to a GameObject.

    // Check that appkey is properly set.
    if (!jaldenexManager.IsInitialized){
      JaldenexLogger.Warn("AppKey not set: Jaldenex SDK will be unable to connect to server");
    }

    eventMessage = null;
  }

  void OnUpdate(){
  }

  void OnGUI(){
    // OnGUI is handler method for event processing.
    // It is assumed that buttons are pressed one at a time, and the actions are
    // most often independent of each other.

    // Button to invoke OnShareClicked.
    this.ShowButton(new Rect(10f, 30f, 100f, 90f), "Share", this.OnShareClicked);

    // Button to invoke OnParentGateClicked.
    this.ShowButton(new Rect(120f, 30f, 100f, 90f), "Parent Gate", this.OnParentGateClicked);

    // Information section about SDK.
    GUI.Label(new Rect(10f, 130f, 400f, 20f), jaldenexVersion);
    GUI.Label(new Rect(10f, 160f, 400f, 20f), CurrentTimestamp());

    // Text field for additional comments.
    if (eventMessage != null) {
      GUI.Label(new Rect(10f, 190f, 400f, 60f), eventMessage);
    }
  }

  #endregion


  #region Private methods

  // Method to pass to ShowButton handler for share button.
  // Shares the current screenshot, or shows the auth screen on repeated clicks when logged in.
  private string OnShareClicked(int clickCount){
    // Status is read before the share or auth call below, so it shows the state prior to this
    // click's action.
    string status = String.Format("Current status: {0}; logged in: {1}", jaldenexManager.CurrentStatus, jaldenexManager.LoggedIn);

    // A single click always shares; repeated clicks open the auth screen only when logged in,
    // otherwise they share too.
    if (clickCount > 1 && jaldenexManager.LoggedIn) {
      // Show auth screen after more than one click if already logged in.
      jaldenexManager.ShowAuthScreen(true, delegate(JaldenexStatus authStatus) {
        Log("jaldenexManager.ShowAuthScreen returned with: {0}", authStatus);
      });
    } else {
      jaldenexManager.ShareImageFromCurrentScreenshot(delegate(bool success) {
        Log("jaldenexManager.ShareImageFromCurrentScreenshot returned with: {0}", success);
      });
    }

    return status;
  }

  // Method to pass to ShowButton handler for parental gate button.
  // Shows the parental gate on a single click; on repeated clicks enters the parent zone and exits it again.
  private string OnParentGateClicked(int clickCount){
    // Exit runs inside the enter callback, so the zone is left only after entry reports back,
    // whatever its result.
    if (clickCount > 1) {
      jaldenexManager.EnterParentZone(delegate(bool success) {
        this.Log("[sample] EnterParentZone returned with: {0}", success);
        jaldenexManager.ExitParentZone();
      });
    } else {
      jaldenexManager.ShowParentalGate(delegate(bool success) {
        this.Log("[sample] ShowParentalGate returned with: {0}", success);
      });
    }
    // Null tells HandleEvent to add no status line.
    return null;
  }

  // Shows button with title and handler to process events.
  private void ShowButton(Rect rect, string title, EventHandler handler){
    // TryGetValue leaves this null when nothing is pending, which the click check below relies on.
    EventData eventData;

    // Check if the event may occur:
    if (pendingEvents.TryGetValue(title, out eventData)) {
      // The window counts from the first click, not the latest: clicks at 0, 0.2 and 0.35 s reach
      // the handler as a count of 3 on the first GUI pass after 0.4 s.
      if (eventData.ShouldFire()) {
        // Time since the last event was passed, and the event is processed.
        HandleEvent(eventData, handler);
        // The button is not drawn on the pass that fires, so no click can be counted then.
        return;
      }
    }

    // Show button, and check if it was clicked:
    if (GUI.Button(rect, title)) {
      if (eventData == null) {
        // Pending events are keyed by title, so buttons sharing a title share one count.
        pendingEvents[title] = new EventData(title);
      } else {
        eventData.ClickCount++;
      }
    }
  }

  // Handles pending event based on provided information.
  // On successful handling message is logged and provided to on-screen display.
  private void HandleEvent(EventData eventData, EventHandler handler){
    // Count and title are read before the entry is removed; any later click starts a new event at
    // 1.
    int clickCount = eventData.ClickCount;
    string title = eventData.Title;

    // Event is no more pending.
    pendingEvents.Remove(title);

    // Update message.
    eventMessage = FormatMessage("'{0}' button clicked {1} time(s)", title, clickCount);
    string status = handler(clickCount);
    if (status != null) {
      eventMessage += '\n' + status;
    }

    Debug.Log(eventMessage);
  }

  // Prints current time with fixed format.
  private string CurrentTimestamp(){
    // Local time with four fractional digits, shown on every GUI pass and prefixed to each
    // message.
    return DateTime.Now.ToString(DateFormat);
  }

  // Formats message and writes it to the console.
  private void Log(string format, params object[] args){
    string message = FormatMessage(format, args);
    Debug.Log("[jaldenex sample] " + message);
  }

  // Formats message with timestamp.
  private string FormatMessage(string format, params object[] args){
    string message = String.Format(format, args);
    return String.Format("{0}: {1}", CurrentTimestamp(), message);
  }

  #endregion


  #region Timespan definition

  // Time to wait between click and show button click.
  private static readonly TimeSpan EventTimespan = TimeSpan.FromSeconds(0.4);

  #endregion


  #region Event processing

  // Delegate to define user-callback for button click.
  // Click count is passed to handler, and string is retrieved for console output.
  private delegate string EventHandler(int clickCount);

  // Internal class. Contains event data for pending events.
  private class EventData {
    private DateTime eventStart;

    public EventData(String title){
      this.eventStart = DateTime.Now;
      this.Title = title;
      // The click that creates the event counts as the first.
      this.ClickCount = 1;
    }

    // Title of pending button.
    public string Title { get; private set; }

    // Number of clicks before event processing.
    // Calculated only in case the event is pending.
    public int ClickCount { get; set; }

    // Event should be processed if EventTimespan time elapsed after the first hit.
    public bool ShouldFire(){
      // The comparison is inclusive, so exactly 0.4 s already fires.
      return DateTime.Now - eventStart >= EventTimespan;
    }
  }

  #endregion
}
