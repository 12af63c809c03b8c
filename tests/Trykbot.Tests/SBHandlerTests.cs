using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Trykbot.SB;
using Xunit;
using static Trykbot.SB.SBHandler;

namespace Trykbot.Tests
{
    public class SBHandlerTests
    {
        [Fact]
        public async Task BluetoothOffGivesNoBleForSearchAndPress()
        {
            Environment.SetEnvironmentVariable("BLE_STANDIN_DEVICES", Path.Combine(Path.GetTempPath(), "trykbot-no-radio.txt"));

            Assert.Equal(SBHandler_ErrorCode.NO_BLE, (await SBHandler.FindBots()).errorCode);
            Assert.Equal(SBHandler_ErrorCode.NO_BLE, (await SBHandler.PushBot(Nearby.A)).errorCode);
        }

        [Fact]
        public async Task ABotWithoutTheServiceOrItsCharacteristicsIsRefusedWithItsId()
        {
            // A offers no UUIDs at all, and B offers only the service.
            Nearby.Devices(Nearby.A, Nearby.B + " " + Nearby.Service);

            SBOperationResult noService = await SBHandler.PushBot(Nearby.A);
            SBOperationResult noCharacteristics = await SBHandler.PushBot(Nearby.B);

            Assert.Equal(SBHandler_ErrorCode.BAD_SB_WITHOUT_SERVICE, noService.errorCode);
            Assert.Contains(Nearby.A, noService.GetErrorString());
            Assert.Equal(SBHandler_ErrorCode.BAD_SB_WITHOUT_CHARACTERISTICS, noCharacteristics.errorCode);
            Assert.Contains(Nearby.B, noCharacteristics.GetErrorString());
        }

        [Fact]
        public async Task APendingCancelGivesCancelled()
        {
            Nearby.Devices(Nearby.Bot(Nearby.A));
            BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // The cancel is requested before PushBot starts.
            worker.CancelAsync();

            Assert.Equal(SBHandler_ErrorCode.CANCELLED, (await SBHandler.PushBot(Nearby.A, worker)).errorCode);
        }

        [Fact]
        public async Task APressOfABotThatIsNotNearbyGivesBadSbId()
        {
            Nearby.Devices(Nearby.Bot(Nearby.A));

            Assert.Equal(SBHandler_ErrorCode.BAD_SB_ID, (await SBHandler.PushBot("F0:0D:00:00:00:01")).errorCode);
        }
    }
}
