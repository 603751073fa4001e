/*
 * Checks the tower floor list built from a three-stage tower and the user's tower stages. IsClear
 * follows each user stage's isClear flag, and the selection starts on the last stage the user has
 * open. Running a floor's select command moves the single selection to that floor.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // The castle tower's floor list: one floor for each stage of the tower, the user's cleared
    // floors marked, the last open floor selected; selecting another floor moves the selection.
    [Collection("Engine")]
    public class CastleTowerListTests : IDisposable
    {
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        [Fact]
        public void TheLastOpenFloorIsSelectedAndASelectionMoves()
        {
            // Every stage gets the same one-reward drop list; the other three drop lists are
            // present but empty.
            const string drops = @"""DropRewards"": [ { ""Type"": 4, ""From"": 100, ""To"": 100 } ], ""DropRewards2"": [], ""DropRewards3"": [], ""DropRewards4"": []";
            _game.Master(@"
{ ""type"": ""MasterCastleTower"", ""id"": 1, ""data"": { ""id"": 1, ""Stages"": [ 1, 2801, 2802 ] } },
{ ""type"": ""MasterCastleStage"", ""id"": 1, ""data"": { ""id"": 1, " + drops + @" } },
{ ""type"": ""MasterCastleStage"", ""id"": 2801, ""data"": { ""id"": 2801, " + drops + @" } },
{ ""type"": ""MasterCastleStage"", ""id"": 2802, ""data"": { ""id"": 2802, " + drops + @" } }");
            // Stage 1 is open and cleared, stage 2801 is open but not cleared, and stage 2802 has
            // no user record. So the last open floor is index 1.
            _game.User(@"{ ""UserTowerStage"": { ""1"": { ""_id"": 1, ""masterId"": 1, ""isOpen"": true, ""isClear"": true }, ""2"": { ""_id"": 2, ""masterId"": 2801, ""isOpen"": true } } }");
            _game.Kernel(typeof(CastleTowerSubSystemLoader), typeof(AdventureSubSystemLoader));

            var list = MVVMKernelExtensions.CreateViewModel<CastleTowerListViewModel>();
            list.ExecuteReloadTowerList();
            // The reload completes asynchronously; the test waits until some floor is selected
            // before reading the list.
            TestSupport.RunUntil(() => list.Floors.Any(f => f.IsSelect));

            Assert.Equal(new[] { true, false, false }, list.Floors.Select(f => f.IsClear));
            Assert.Equal(1, list.Floors.Single(f => f.IsSelect).Index);

            list.Floors[2].ExecuteSelectFloor();
            Assert.Equal(2, list.Floors.Single(f => f.IsSelect).Index);
        }
    }
}
