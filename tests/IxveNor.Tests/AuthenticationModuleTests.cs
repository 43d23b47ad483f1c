using System;
using System.Collections.Generic;
using System.Linq;
using cyravik.Contract.Exceptions;
using cyravik.Contract.Plugins.AuthenticationModulePlugin;
using IxveNor.Erp.Rechteverwaltung;
using Xunit;

namespace IxveNor.Tests
{
    /// <summary>
    /// All tests of this class share one server process through the xUnit class fixture.
    /// </summary>
    public class AuthenticationModuleTests : IClassFixture<StandInServer>
    {
        private readonly AuthenticationModule.IxveNor _module;

        public AuthenticationModuleTests(StandInServer server)
        {
            _module = new AuthenticationModule.IxveNor { AuthenticationModuleHost = new Host(), IxveNorServerURL = server.Url, SingleSignOnServicePort = 0 };
            _module.Init(new AuthenticationModuleConfig());
        }

        [Fact]
        public void LoginWithUserAndPasswordGivesTheUserAndItsDisplayName()
        {
            var login = _module.Login(Fields("admin", "secret"));

            // The username is only checked for being non-empty, while the display name must equal
            // the name used to log in.
            Assert.False(string.IsNullOrEmpty(login.Username));
            var displayName = login.UserProperties.Single(x => x.FieldId == FieldPropertyKeys.DISPLAYNAME);
            Assert.Equal("admin", displayName.FieldValueString);
        }

        [Fact]
        public void LoginWithAWrongPasswordIsRefused()
        {
            Assert.Throws<InvalidUserLoginException>(() => _module.Login(Fields("admin", "wrong")));
        }

        [Fact]
        public void PasswordCodecDecodesWhatItEncoded()
        {
            // The codec class is internal to the module: reached the way the module's own callers name it.
            var codec = typeof(Crypt32).Assembly.GetType("IxveNor.Erp.Rechteverwaltung.WawiPasswordCodec");
            // Encode and Decode are static, take one string and return one string, so they are
            // invoked with a null target.
            string Call(string name, string text) => (string)codec.GetMethod(name).Invoke(null, new object[] { text });

            var encoded = Call("Encode", "Grüße42");

            // The encoded form holds only upper-case hex digits, and non-ASCII input such as ü and
            // ß must survive the round trip.
            Assert.Matches("^[0-9A-F]{42}$", encoded);
            Assert.Equal("Grüße42", Call("Decode", encoded));
        }

        private static AuthenticationInformation Fields(string user, string password) => new AuthenticationInformation
        {
            Values = new List<AuthenticationInformationValue>
            {
                new AuthenticationInformationValue { FieldName = "Username", FieldValueString = user },
                new AuthenticationInformationValue { FieldName = "Password", FieldValueString = password }
            }
        };

        /// <summary>
        /// The host is its own logger and discards every message, so logging cannot change a test's
        /// outcome.
        /// </summary>
        private class Host : IAuthenticationModuleHost, IAuthenticationModuleLogger
        {
            public IAuthenticationModuleLogger Log => this;
            public void Debug(string message) { }
            public void Info(string message) { }
            public void Error(string message) { }
            public void Error(string message, Exception exception) { }
            public void ErrorFormat(string format, params object[] args) { }
        }
    }
}
