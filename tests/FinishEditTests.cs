/*
 * Tests the FinishEdit event as seen through MethodConnect: handlers added to the event are
 * reached when the host calls FinishEditing, and removing one handler leaves the others in place.
 * One test removes a handler that is still registered. The other removes a handler that was never
 * added, both before and after another handler exists.
 */
using System.Collections.Generic;
using Quan;
using QuanInterfaceLib;
using Xunit;

// Through the library's event provider and sink helper; the stand-in only plays the Quan server.
public class FinishEditTests
{
    /// <summary>
    /// xUnit makes a new instance of the test class for each test, so every test starts with its
    /// own host and an empty heard list.
    /// </summary>
    private readonly MethodConnectHost host = new MethodConnectHost();

    private readonly List<string> heard = new List<string>();

    [Fact]
    public void HandlersHearFinishEditUntilRemoved()
    {
        MethodConnect editor = this.host;
        _IMethodConnectEvents_FinishEditEventHandler first = () => this.heard.Add("first");
        editor.FinishEdit += first;
        editor.FinishEdit += () => this.heard.Add("second");
        this.host.FinishEditing();
        editor.FinishEdit -= first;
        this.host.FinishEditing();
        // The first FinishEditing reaches both handlers in the order they were added. The second
        // reaches only the one still registered. That gives three entries.
        Assert.Equal(new[] { "first", "second", "second" }, this.heard);
    }

    [Fact]
    public void RemovingAHandlerNeverAddedChangesNothing()
    {
        MethodConnect editor = this.host;
        _IMethodConnectEvents_FinishEditEventHandler stranger = () => this.heard.Add("stranger");
        // Removing a handler that was never added, before any handler exists and again after one
        // does, must neither throw nor drop the handler that was added.
        editor.FinishEdit -= stranger;
        editor.FinishEdit += () => this.heard.Add("added");
        editor.FinishEdit -= stranger;
        this.host.FinishEditing();
        Assert.Equal(new[] { "added" }, this.heard);
    }
}
