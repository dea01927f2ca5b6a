using NFCDll;
using Stubs;
using Xunit;

namespace Tests
{
    // Both tests use the fixed port 31337 that pay() dials, so they must not run in parallel.
    [Collection("NFC listener port")]
    public class NfcTests
    {
        [Fact]
        public void PayReturnsTheListenersAnswerForTheAmount()
        {
            using (new NfcListener())
            {
                string reply = new GaltevexNFCPayment().pay(360);
                Assert.StartsWith("OK 360 ", reply);
            }
        }

        [Fact]
        public void PayReturnsNEWhenNothingListens()
        {
            // With nothing listening on 31337, pay() answers "NE" instead of throwing.
            Assert.Equal("NE", new GaltevexNFCPayment().pay(360));
        }
    }
}
