using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CallaBex.Repository.EventHandler.Entities;
using CallaBex.Repository.EventHandler.Helpers;
using CallaBex.Repository.EventHandler.Interfaces.Entities;
using CallaBex.Repository.EventHandler.Interfaces.Services;
using CallaBex.Repository.EventHandler.Services;
using Xunit;

namespace Tests.CallaBexRepositoryEventHandler
{
    public class NotifyEventHandlerTests
    {
        public class Window : IParentObject
        {
            public object ParentObject { get; set; }
            public string ParentMethodName { get; set; }
        }

        // A host reached by the method name the window gives.
        public class NamedHost
        {
            public List<string> Names = new List<string>();
            public IParams Last;
            public NotifyEventHandler Handler;

            public void CalendarForm_EventRaised(string name, IParams parameters)
            {
                Names.Add(name);
                Last = parameters;
                if (Handler != null)
                    Handler.SendEvent("FromInsideTheHandler", null);
            }
        }

        // A host that takes events through the interface.
        public class TypedHost : INotifiyEvent
        {
            public string Name;
            public IParams Parameters;

            public void EventRaised(string name, IParams parameters)
            {
                Name = name;
                Parameters = parameters;
            }
        }

        [Fact]
        public void SendsTheEventToTheHostMethodWithTheWindowFirst()
        {
            var host = new NamedHost();
            var window = new Window { ParentObject = host, ParentMethodName = "CalendarForm_EventRaised" };
            var parameters = new Params();
            parameters.Items.Add("calendar-id");

            new NotifyEventHandler(window).SendEvent("GetCalendarEvents", parameters);

            Assert.Equal(new[] { "GetCalendarEvents" }, host.Names);
            Assert.Equal(2, host.Last.Count);
            Assert.Same(window, host.Last.Get(0));
            Assert.Equal("calendar-id", host.Last.Get(1));
        }

        [Fact]
        public void SendsTheEventThroughINotifiyEventWhenTheHostHasIt()
        {
            var host = new TypedHost();
            var window = new Window { ParentObject = host };

            new NotifyEventHandler(window).SendEvent("ButtonAttendeesClick", null);

            Assert.Equal("ButtonAttendeesClick", host.Name);
            Assert.Equal(new object[] { window }, host.Parameters.ToArray());
        }

        [Fact]
        public void AnEventRaisedWhileOneIsBeingSentIsDropped()
        {
            var host = new NamedHost();
            var handler = new NotifyEventHandler(new Window { ParentObject = host, ParentMethodName = "CalendarForm_EventRaised" });
            host.Handler = handler;

            handler.SendEvent("OpenCalendar", null);

            Assert.Equal(new[] { "OpenCalendar" }, host.Names);
            Assert.True(handler.Enabled);
        }
    }

    public class ReflectionHelperTests
    {
        public class ServiceClass
        {
            public static string Version { get { return "5.0"; } }
        }

        [Fact]
        public void CreatesAnObjectFromAnAssemblyFileTryingTheClassSuffix()
        {
            string file = Assembly.GetExecutingAssembly().Location;

            object created = ReflectionHelper.CreateObject(file, typeof(ServiceClass).FullName.Replace("Class", ""));

            Assert.IsType<ServiceClass>(created);
        }

        [Fact]
        public void AMissingAssemblyFileIsReported()
        {
            Assert.Throws<System.Exception>(() => ReflectionHelper.CreateObject(Path.Combine(Path.GetTempPath(), "no-such.dll"), "X"));
        }

        [Fact]
        public void AnInterfaceAssemblyAskedForWithoutRequesterResolvesToTheLoadedAssembly()
        {
            MethodInfo resolve = typeof(ReflectionHelper).GetMethod("CurrentDomain_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
            var args = new System.ResolveEventArgs("CallaBex.Repository.EventHandler.Interface, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");

            Assert.Same(typeof(ReflectionHelper).Assembly, resolve.Invoke(null, new object[] { null, args }));
        }

        [Fact]
        public void ReadsAStaticPropertyWhenGivenAType()
        {
            Assert.Equal("5.0", ReflectionHelper.GetPropertyValue(typeof(ServiceClass), "Version"));
        }
    }
}
