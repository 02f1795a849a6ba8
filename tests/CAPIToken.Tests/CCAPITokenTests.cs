/*
 * Tests CCAPIToken through IARMToken. Each test creates a fresh token with one keyset selected,
 * then checks the stored name, the presence answers, that DeleteRequestData and Logout leave both
 * unchanged, and that Dispose can be called twice.
 */
using System;
using System.Reflection;
using ARM_BL;
using Xunit;

namespace CAPIToken.Tests
{
    // Drives the token through IARMToken, as the host's business layer does.
    public class CCAPITokenTests
    {
        private static IARMToken SelectKeyset(string keysetName)
        {
            IARMToken token = new CCAPIToken();
            token.SelectSignKeyPair(new TokenCertInfo { KeysetName = keysetName });
            return token;
        }

        private static string SelectedKeysetName(IARMToken token)
        {
            // Reflection is needed because IARMToken exposes no getter for the name; if the field
            // is renamed, GetField returns null and the next line throws.
            FieldInfo field = typeof(CCAPIToken).GetField("m_strKeysetName", BindingFlags.NonPublic | BindingFlags.Instance);
            return (string)field.GetValue(token);
        }

        [Fact]
        public void SelectSignKeyPairKeepsTheKeysetNameAndThrowsOnNull()
        {
            IARMToken token = SelectKeyset("KeysetA");
            Assert.Equal("KeysetA", SelectedKeysetName(token));
            // Passing null must throw NullReferenceException; an ArgumentNullException instead
            // would fail this test.
            Assert.Throws<NullReferenceException>(() => token.SelectSignKeyPair(null));
        }

        [Fact]
        public void KeysetIsPresentAnswersFalseForANameAndForNull()
        {
            IARMToken token = SelectKeyset("KeysetA");
            Assert.False(token.KeysetIsPresent("KeysetA"));
            Assert.False(token.KeysetIsPresent(null));
        }

        [Fact]
        public void DeleteRequestDataAndLogoutChangeNothing()
        {
            IARMToken token = SelectKeyset("KeysetA");
            token.DeleteRequestData("KeysetA");
            token.Logout();
            Assert.Equal("KeysetA", SelectedKeysetName(token));
            Assert.False(token.KeysetIsPresent("KeysetA"));
        }

        [Fact]
        public void DisposeReleasesTheTokenAndASecondDisposeIsHarmless()
        {
            IDisposable token = (IDisposable)SelectKeyset("KeysetA");
            token.Dispose();
            // The second call must not throw; any exception from it fails the test.
            token.Dispose();
        }
    }
}
