/*
 * Chapter controller whose constructor and two overrides only call the base, so command wiring and
 * selection behave exactly as ChapterControllerBase defines them.
 */
using UnityEngine;

namespace Zallero.Zip.Controllers {
    public class ChapterController : ChapterControllerBase {

        public ChapterController() {
        }

        public override void InitializeChapter(ChapterViewModel viewModel) {
            base.InitializeChapter(viewModel);
        }

        public override void SelectThisChapter(ChapterViewModel viewModel) {
            base.SelectThisChapter(viewModel);
        }
    }
}
