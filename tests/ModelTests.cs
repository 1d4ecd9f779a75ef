/*
 * Uses xUnit facts to check the change notifications and derived values of the page state, address
 * and register models. A shared helper records the names of raised properties in order, so the
 * tests can assert which notifications fired and in what sequence.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EVNOTRO;
using Xunit;

namespace Mapper120.Tests
{
    static class Raised
    {
        /// <summary>
        /// The handler fills the returned list later and stays subscribed, so the list must be read
        /// after the assignments under test.
        /// </summary>
        public static List<string> On(INotifyPropertyChanged source)
        {
            List<string> names = new List<string>();
            source.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            return names;
        }
    }

    public class MonitorStateTests
    {
        [Fact]
        public void ScanningDisablesTheSettingsAndTellsOfItFirst()
        {
            MonitorState state = new MonitorState();
            List<string> names = Raised.On(state);

            state.IsScaning = true;

            Assert.False(state.IsEnabled);
            // IsEnabled is expected before IsScaning, so a listener reacting to IsScaning already
            // sees the settings disabled.
            Assert.Equal(new[] { "IsEnabled", "IsScaning" }, names);
        }

        [Fact]
        public void ReadingsRaiseOnEveryAssignmentAndFlagsOnlyOnAChange()
        {
            MonitorState state = new MonitorState();
            List<string> names = Raised.On(state);

            state.Freq = 90.0;
            state.Freq = 90.0;
            state.IsStateOn = false;

            // Assigning 90.0 twice raises Freq twice. Setting IsStateOn to false raises nothing,
            // which the test treats as no change from its default.
            Assert.Equal(new[] { "Freq", "Freq" }, names);
        }

        [Fact]
        public void VoltageTextIsCutToFiveCharactersWithoutADanglingDot()
        {
            MonitorState state = new MonitorState();

            state.strVIN55 = "12.3456";
            Assert.Equal("12.34", state.strVIN55);

            // "1234.56" cut to five characters gives "1234." and the trailing dot is dropped,
            // which leaves "1234".
            state.strVIN55 = "1234.56";
            Assert.Equal("1234", state.strVIN55);
        }
    }

    public class PMBusAddrTests
    {
        [Fact]
        public void OnlyAddressZeroIsBroadcast()
        {
            PMBusAddr addr = new PMBusAddr();

            addr.Addr = 0x20;
            Assert.False(addr.IsBroadcast);

            addr.Addr = 0;
            Assert.True(addr.IsBroadcast);
        }
    }

    public class RegisterListTests
    {
        [Fact]
        public void AnEqualCommandNameRaisesNothing()
        {
            RegisterList register = new RegisterList { CommandName = "operation" };
            List<string> names = Raised.On(register);

            // A distinct string instance with equal content checks that the change test compares
            // by value, not by reference.
            register.CommandName = new string("operation".ToCharArray());

            Assert.Empty(names);
        }
    }
}
