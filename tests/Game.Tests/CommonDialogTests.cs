using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The common dialogs as their callers open them: the input dialog (a new name; its submit is
    // locked while a field is empty), the money use popup (the option picked is the one answered),
    // the ruby request before a battle and the error alert.
    [Collection("Engine")]
    public class CommonDialogTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dialog-" + Guid.NewGuid().ToString("N"));
        private readonly LayerManagerViewModel _layers;

        public CommonDialogTests()
        {
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
            _layers = CommonScene.Build(typeof(CommonSubSystemLoader), typeof(ShopSubSystemLoader));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Directory.Delete(_dir, true);
        }

        private static void Tap(GameObject target)
        {
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(target));
        }

        [Fact]
        public void TheInputDialogLocksSubmitUntilTheNameIsTypedAndHandsItOn()
        {
            string submitted = null;
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(InputDialogViewModel),
                BeforeShow = vm =>
                {
                    var dialog = (InputDialogViewModel)vm;
                    dialog.Inputs.ClearListViewModel();
                    var input = MVVMKernelExtensions.CreateViewModel<InputElementViewModel>();
                    input.Name = "Name";
                    input.Value = string.Empty;
                    dialog.Inputs.Add(input);
                    dialog.LockUntilFinishInput = true;
                    dialog.Title = "New name";
                    dialog.CallbackSubmit = results => submitted = results.First().Value;
                }
            });
            TestSupport.RunUntil(() => CommonScene.Shown<InputElementView>() != null && _layers.Tasks.Count == 0);
            var view = CommonScene.Shown<InputDialogView>();
            Assert.True(view.LockSubmit.activeSelf);

            CommonScene.Shown<InputElementView>().GetComponentInChildren<InputField>().text = "Hero";
            EngineLoop.RunFrame();
            Assert.False(view.LockSubmit.activeSelf);
            Tap(view.transform.Find("ButtonSubmit").gameObject);
            TestSupport.RunUntil(() => submitted != null);
            Assert.Equal("Hero", submitted);
            Assert.Null(_layers.CurrentPopup);
        }

        [Fact]
        public void TheMoneyUsePopupAnswersTheOptionPicked()
        {
            MoneyInUseViewModel picked = null;
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(PopupMoneyUseViewModel),
                BeforeShow = vm =>
                {
                    var popup = (PopupMoneyUseViewModel)vm;
                    popup.Tickets.ClearListViewModel();
                    foreach (var type in new[] { CurrencyType.Ticket, CurrencyType.Ruby })
                    {
                        var option = MVVMKernelExtensions.CreateViewModel<MoneyInUseViewModel>();
                        option.Type = type;
                        option.Title = "Use " + type;
                        option.Question = "Pay with " + type + "?";
                        popup.Tickets.Add(option);
                    }
                    popup.CallbackYes = option => picked = option;
                }
            });
            TestSupport.RunUntil(() => CommonScene.Shown<MoneyInUseView>() != null && _layers.Tasks.Count == 0);
            var view = CommonScene.Shown<PopupMoneyUseView>();
            var options = view.GetComponentsInChildren<MoneyInUseView>();

            Tap(options[1].transform.Find("ButtonSelect").gameObject);
            Assert.Equal("Pay with Ruby?", view.PopupMoneyUse.Message);
            Assert.True(options[1].ObjInSelect.activeSelf);
            Assert.False(options[0].ObjInSelect.activeSelf);
            Tap(view.transform.Find("ButtonConfirmYes").gameObject);
            TestSupport.RunUntil(() => picked != null);
            Assert.Equal(CurrencyType.Ruby, picked.Type);
        }

        [Fact]
        public void TheRubyRequestShowsItsPriceAndAnswersNo()
        {
            bool no = false;
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(PopupRequestMoneyViewModel),
                BeforeShow = vm =>
                {
                    var popup = (PopupRequestMoneyViewModel)vm;
                    popup.Number = 30;
                    popup.Currency = CurrencyType.Ruby;
                    popup.CallbackYes = () => Assert.Fail("yes");
                    popup.CallbackNo = () => no = true;
                }
            });
            TestSupport.RunUntil(() => CommonScene.Shown<PopupRequestMoneyView>() != null && _layers.Tasks.Count == 0);
            var view = CommonScene.Shown<PopupRequestMoneyView>();
            Assert.Equal("30", view.TextNumber.text);

            Tap(view.transform.Find("ButtonNo").gameObject);
            TestSupport.RunUntil(() => no);
            Assert.Null(_layers.CurrentPopup);
        }

        [Fact]
        public void TheErrorAlertShowsTheLogTypeAndCopiesTheLogWhenAsked()
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(ErrorAlertViewModel),
                OnCreatedViewModel = vm =>
                {
                    var alert = (ErrorAlertViewModel)vm;
                    alert.Type = LogType.Exception;
                    alert.Condition = "Boom";
                    alert.Stacktrace = "at Game";
                }
            });
            TestSupport.RunUntil(() => CommonScene.Shown<ErrorAlertView>() != null && _layers.Tasks.Count == 0);
            var view = CommonScene.Shown<ErrorAlertView>();
            Assert.Equal("Exception", view.LbTitle.text);
            Assert.False(view.PanelCopy.activeSelf);

            view.TogCopyText.isOn = true;
            Assert.Equal("Boom\nat Game", view.CopyText.text);
            Tap(view.transform.Find("ButtonClose").gameObject);
            TestSupport.RunUntil(() => _layers.CurrentPopup == null);
        }
    }
}
