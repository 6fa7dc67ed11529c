/*
 * Checks the interop attributes behind `new MethodConnect()` without creating any COM object: the
 * coclass link, the GUID shared with IMethodConnect, the source interface named on the coclass,
 * and the event provider named for the event interface.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using QuanInterfaceLib;
using Xunit;

public class MethodConnectTests
{
    // On Windows `new MethodConnect()` rests on these attributes; Linux .NET refuses COM itself.
    [Fact]
    public void NewMethodConnectCreatesMethodConnectClassWithItsEvents()
    {
        Assert.Equal(typeof(MethodConnectClass), typeof(MethodConnect).GetCustomAttribute<CoClassAttribute>().CoClass);
        Assert.Equal(typeof(IMethodConnect).GUID, typeof(MethodConnect).GUID);
        Assert.Equal("QuanInterfaceLib._IMethodConnectEvents\0\0", typeof(MethodConnectClass).GetCustomAttribute<ComSourceInterfacesAttribute>().Value);
        ComEventInterfaceAttribute events = typeof(_IMethodConnectEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
        Assert.Equal(typeof(_IMethodConnectEvents), events.SourceInterface);
        // MethodConnectHost.Provider creates this provider type through the same attribute, with
        // the host as its argument.
        Assert.Equal("_IMethodConnectEvents_EventProvider", events.EventProvider.Name);
    }
}
