// The library's example: makes every call of the library against the stand-in Quan server in stubs/.
// Usage: dotnet run --project example -- DATASET COMPOUND ITEM...
using System;
using Quan;
using QuanInterfaceLib;

MethodConnectHost host = new MethodConnectHost();
MethodConnect editor = host; // with Quan installed on Windows: new MethodConnect()

editor.Connect(1);
Console.WriteLine($"connected: {host.Connected}");
editor.SetCallingWindow(0); // a console program has no window
// Needs at least two arguments: fewer throw IndexOutOfRangeException here or on the next line, and
// uint.Parse throws FormatException on a compound that is not a whole number.
editor.SetDataset(args[0]);
editor.SetCurrentCompound(uint.Parse(args[1]));
editor.SetViewOnly(0);
editor.Refresh();
Console.WriteLine($"calling window: {host.CallingWindow}, dataset: {host.Dataset}, compound: {host.CurrentCompound}, view only: {host.ViewOnly}, refreshed: {host.RefreshCount}");

for (int i = 2; i < args.Length; i++)
{
    editor.SetData(args[i]);
    Array record = args[i].Split(',');
    editor.SetRecord(ref record);
}
// One GetData index per stored item, in the order SetData got them: items "a" "b" give indices 0
// and 1.
for (int i = 0; i < args.Length - 2; i++)
{
    string data = null;
    editor.GetData(ref data, i);
    Console.WriteLine($"data {i}: {data}");
}
int count = 0;
editor.GetRecordCount(ref count);
Console.WriteLine($"records: {count}");
for (int i = 0; i < count; i++)
{
    Array record = null;
    editor.GetRecord(ref record, i);
    Console.WriteLine($"record {i}: {string.Join(" | ", (string[])record)}");
}

uint processId = 0, window = 0;
editor.GetProcessID(ref processId);
editor.GetWindowHandle(ref window);
Console.WriteLine($"process id: {processId}, window handle: {window}");

_IMethodConnectEvents_FinishEditEventHandler first = () => Console.WriteLine("finish edit heard by the first handler");
_IMethodConnectEvents_FinishEditEventHandler second = () => Console.WriteLine("finish edit heard by the second handler");
editor.FinishEdit += first;
editor.FinishEdit += second;
// Both handlers hear this call; after the removal below, only the second hears the next one.
host.FinishEditing();
editor.FinishEdit -= first;
host.FinishEditing();
// The second handler stays: removing the last one ends in Marshal.ReleaseComObject, which only Windows COM has.

editor.Connect(0);
Console.WriteLine($"connected: {host.Connected}");
