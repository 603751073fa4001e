/*
 * Base for tutorial steps: subclasses implement Execute and chain helpers that find UI targets,
 * show the TutorialLayer pointer and text, and continue through callbacks when a click, event,
 * trigger or delay occurs. Blocking helpers lock the EventSystemManager, and each lock counted in
 * _lockedWaits is released once, in its completion callback or in Stop. Every Runner a helper
 * starts is queued in _runners, so Stop can halt pending waits and release their locks when a step
 * is abandoned. Finish hands control back through OnFinish, storing the optional continuation in
 * OnSetFinishSuccess first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.UI;

namespace Tutorial
{
    public abstract class TutorialAction
    {
        protected TutorialAction()
        {
        }

        /// <summary>
        /// Invoked by Finish; when it is null, Finish only records OnSetFinishSuccess.
        /// </summary>
        public Action OnFinish { get; set; }

        /// <summary>
        /// Written by Finish just before OnFinish runs, and set to null by the parameterless
        /// Finish.
        /// </summary>
        public Action OnSetFinishSuccess { get; set; }

        public abstract void Execute();

        public virtual void OnReset()
        {
        }

        /// <summary>
        /// Halts every queued runner, then releases one lock per counted wait still open, leaving
        /// _runners empty and _lockedWaits at zero. Locks taken by LockUntilEvent, or by LockUntil
        /// with addRunner false, are not counted, so Stop does not release them.
        /// </summary>
        public void Stop()
        {
            while (this._runners.Count > 0)
            {
                Runner runner = this._runners.Dequeue();
                // Null entries are skipped without stopping anything.
                if (runner != null)
                {
                    runner.Stop();
                }
            }

            // Each count left here is a lock whose completion callback has not run, so one Unlock
            // per count matches each earlier Lock.
            while (this._lockedWaits > 0)
            {
                this._lockedWaits--;
                this.Unlock();
            }
        }

        #region Pointer

        /// <summary>
        /// Включает pointer, щелчок по target или до события restoreEvent останавливает pointer
        /// Настройка pointer выполняется специльными методами Pointer*
        /// </summary>
        protected void ShowPointer(GameObject target, string text, string restoreEvent, Action<PointerData> onInitPointer = null, Action onClick = null)
        {
            // Without a separate pointer position, the pointer sits on target itself.
            this.ShowPointer(target, null, text, restoreEvent, onInitPointer, onClick);
        }

        /// <summary>
        /// Включает pointer, щелчок по target или до события restoreEvent останавливает pointer
        /// </summary>
        protected void ShowPointer(GameObject target, GameObject pointerPosition, string text, string restoreEvent, Action<PointerData> onInitPointer = null, Action onClick = null)
        {
            // Moves target under TutorialLayer.TargetParent until restoreEvent fires; the returned
            // info puts it back under its previous parent.
            var restoreInfo = RestoreTransformInfo.ChangeParent(target, TutorialLayer.Instance.TargetParent);
            // The pointer goes to pointerPosition when one is given, otherwise to the target
            // itself.
            this.ShowPointer(pointerPosition != null ? pointerPosition : target, text, onInitPointer);

            // ListenOnce means only the first restoreEvent is handled: it restores the parent,
            // hides the overlay and pointer, then runs onClick after a 0.1 s locked delay.
            this.OnEvent(restoreEvent, () =>
            {
                restoreInfo.Restore();
                this.HidePointer();
                this.PointerCallback(onClick);
            });
        }

        private void ShowPointer(GameObject targetPosition, string text, Action<PointerData> onInitPointer)
        {
            // Dims the screen (showBlack true) and places the pointer before onInitPointer adjusts
            // it.
            PointerData pointer = this.ShowPointer(targetPosition, text, true);

            if (onInitPointer != null)
            {
                onInitPointer(pointer);
            }
        }

        private PointerData ShowPointer(GameObject targetPosition, string text, bool showBlack)
        {
            // Text is shown first, which also hides any help panel. A null target leaves the
            // pointer object inactive while its canvas is shown.
            TutorialLayer.Instance.ShowText(text, showBlack);
            GameObject pointerObject = TutorialLayer.Instance.ShowPointer(targetPosition);

            // Each call returns a new PointerData around the layer's single Pointer object.
            return new PointerData { Pointer = pointerObject };
        }

        protected void ShowText(string text, float y = 0)
        {
            // Shows the text at vertical offset y without the black overlay; the pointer is left
            // as it is.
            TutorialLayer.Instance.ShowText(text, false, y);
        }

        protected void HideText()
        {
            // Hides the whole overlay content, not only the text, and leaves the pointer canvas
            // untouched.
            TutorialLayer.Instance.Hide();
        }

        /// <summary>
        /// Включает pointer на кнопке назад
        /// </summary>
        protected void ShowPointerBackButton(string text, Action onClick)
        {
            // Mirrors the pointer horizontally, rotates it by -100 and shifts it by 48, -10 to aim
            // at the target registered as BackButton, then moves its text to -115.
            this.ShowPointerTarget("BackButton", text, pointer => pointer
                .SetLocalScale(-1, 1, 1)
                .SetLocalRotate(-100)
                .LocalTranslate(48, -10, 0)
                .SetTextPosition(-115), onClick);
        }

        /// <summary>
        /// Включает pointer на target с key
        /// Проверка наличия соответствующего target выполняется всякий раз
        /// в течение тутораила перед началом действия
        /// </summary>
        protected void ShowPointerTarget(string key, string text, Action onClick = null)
        {
            this.ShowPointerTarget(key, text, null, onClick);
        }

        protected void ShowPointerConfirmYes(string text, Action<PointerData> onInitPointer, Action onClick = null)
        {
            // Waits, under a counted lock, for the first ConfirmPopupNonUFrame in the scene.
            this.WaitGetObject<ConfirmPopupNonUFrame>(popup =>
            {
                // No stays disabled while the pointer is up and is re-enabled only in the Yes
                // click handler.
                popup.NoButton.Interactable = false;
                // Waits 0.1 s under a counted lock before the pointer appears.
                this.LockUntilTime(0.1f, () =>
                {
                    popup.ShowPointer();
                    // With a null target the layer's pointer object is hidden and the popup shows
                    // its own pointer; the text is drawn without the black overlay.
                    PointerData pointer = this.ShowPointer(null, text, false);
                    // Lifts the text box to y 205, overriding the 0 that ShowText just set.
                    TutorialLayer.Instance.textBg.anchoredPosition = new Vector2(0, 205);

                    if (onInitPointer != null)
                    {
                        onInitPointer(pointer);
                    }

                    // The Yes handler is registered before ForceClickOneTime is called on the
                    // button.
                    Service<TutorialService>.Instance.InitOnClick(popup.YesButton, () =>
                    {
                        popup.HidePointer();
                        popup.NoButton.Interactable = true;
                        this.HidePointer();
                        this.PointerCallback(onClick);
                    });

                    popup.YesButton.ForceClickOneTime();
                });
            });
        }

        protected void ConfirmNotEnoughHero(string text, Action onClick = null)
        {
            this.ShowPointerConfirmYes(text, null, onClick);
        }

        protected void ShowPointerNotify(string text, Action onClick = null)
        {
            // The trigger wait is registered before the popup command is published. A
            // ShowMessageBox trigger set while the popup opens stays pending in TutorialTriggers
            // until this wait consumes it.
            this.LockUntilTrigger(TutorialTrigger.ShowMessageBox, () =>
            {
                this.WaitGetObject<RetryPopupSystemView>(popup =>
                {
                    // Empty text keeps the text box hidden, and no black overlay is drawn.
                    this.ShowPointer(popup.OkButton.gameObject, string.Empty, false);
                    TutorialLayer.Instance.textBg.anchoredPosition = new Vector2(0, 205);

                    Service<TutorialService>.Instance.InitOnClick(popup.OkButton, () =>
                    {
                        this.HidePointer();
                        this.PointerCallback(onClick);
                    });

                    popup.OkButton.ForceClickOneTime();
                });
            }, /*addRunner*/ true);
            var command = new OpenRetryPopupCommand();
            command.Content = text;
            // The command carries no callback, so the tutorial continues only through the OK click
            // handler registered above.
            command.AllowBack = false;
            uFrameKernel.Instance.Publish(command);
        }

        private void PointerCallback(Action callback)
        {
            // Every click continuation waits 0.1 s under a counted lock; a null callback just ends
            // the delay.
            this.LockUntilTime(0.1f, callback);
        }

        /// <summary>
        /// Включает pointer на target с key
        /// Проверка наличия соответствующего target выполняется всякий раз
        /// в течение тутораила перед началом действия
        /// </summary>
        protected void ShowPointerTarget(string key, string text, Action<PointerData> onInitPointer, Action onClick = null)
        {
            // Waits, under a counted lock, for a TutorialTargetAnimButton with this key, then
            // points at it; onClick follows the button's MoveUp callback.
            this.WaitTargetAnimButton(key, target =>
            {
                this.ShowPointerTarget(target, text, onInitPointer, onClick);
            });
        }

        /// <summary>
        /// Включает pointer на target с key
        /// Проверка наличия соответствующего target выполняется всякий раз
        /// в течение тутораила перед началом действия
        /// </summary>
        protected void ShowPointerTarget(string key, Action<TutorialTarget> onShowTarget, string text, string eventName, Action<PointerData> onInitPointer, Action onClick = null)
        {
            // Waits for a plain TutorialTarget and ends on eventName rather than on a MoveUp
            // callback. onShowTarget runs only after the pointer is shown.
            this.WaitTarget(key, target =>
            {
                this.ShowPointer(target.gameObject, target.PointerPosition, text, eventName, onInitPointer, onClick);
                if (onShowTarget != null)
                {
                    onShowTarget(target);
                }
            });
        }

        protected void ShowPointerTarget(string key, string text, string eventName, Action<PointerData> onInitPointer, Action onClick = null)
        {
            this.ShowPointerTarget(key, null, text, eventName, onInitPointer, onClick);
        }

        private void WaitTargetAnimButton(string key, Action<TutorialTargetAnimButton> onSuccess)
        {
            // Input stays locked from here until the target is found or Stop runs.
            this.LockWait();

            TutorialTargetAnimButton target = null;
            Runner runner = Runner.UpdateUntil(() =>
            {
                // The scene is searched on each evaluation, and the match is captured for the
                // completion callback.
                target = this.GetTargetAnimButton(key);
                return target != null;
            }, () =>
            {
                // Unlocks before calling onSuccess, so any helper that onSuccess starts takes its
                // own lock.
                this.UnlockWait();
                ActionUtil.Execute<TutorialTargetAnimButton>(onSuccess, target);
            });
            this.AddRunner(runner);
        }

        /// <summary>
        /// Holds every runner a helper started. Finished runners stay queued until Stop dequeues
        /// them.
        /// </summary>
        private readonly Queue<Runner> _runners = new Queue<Runner>();

        /// <summary>
        /// Counts locks taken and not yet released; Stop calls Unlock this many times.
        /// </summary>
        private int _lockedWaits;

        private void AddRunner(Runner runner)
        {
            this._runners.Enqueue(runner);
        }

        private void WaitTarget(string key, Action<TutorialTarget> onSuccess)
        {
            this.LockWait();

            TutorialTarget target = null;
            Runner runner = Runner.UpdateUntil(() =>
            {
                target = this.GetTarget(key);
                return target != null;
            }, () =>
            {
                this.UnlockWait();
                // onSuccess is invoked without a null check, so callers must supply it.
                onSuccess(target);
            });
            this.AddRunner(runner);
        }

        private TutorialTargetAnimButton GetTargetAnimButton(string key)
        {
            // Keeps the first active object whose Key equals key, or null when none matches.
            // FindObjectsOfType skips inactive objects.
            var targets = UnityEngine.Object.FindObjectsOfType<TutorialTargetAnimButton>().Where(x => x.Key == key).ToList();
            return targets != null ? targets.FirstOrDefault() : null;
        }

        private TutorialTarget GetTarget(string key)
        {
            var targets = UnityEngine.Object.FindObjectsOfType<TutorialTarget>().Where(x => x.Key == key).ToList();
            return targets != null ? targets.FirstOrDefault() : null;
        }

        private void WaitGetObject<T>(Action<T> onSuccess) where T : UnityEngine.Object
        {
            this.LockWait();

            T result = null;

            Runner runner = Runner.UpdateUntil(() =>
            {
                // When several objects of type T exist, whichever FindObjectsOfType lists first is
                // taken.
                result = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();
                return result != null;
            },
            () =>
            {
                this.UnlockWait();
                onSuccess(result);
            });
            this.AddRunner(runner);
        }

        protected void LockUntil(Func<bool> condition, Action onSuccess, bool addRunner = true)
        {
            // With addRunner true, the lock is counted and the runner is queued, so Stop can end
            // the wait. With false, neither happens, and only a true condition releases the lock.
            this.Lock();
            if (addRunner)
            {
                this._lockedWaits++;
            }

            Runner runner = Runner.UpdateUntil(condition, () =>
            {
                if (addRunner)
                {
                    // The count is decremented before Unlock, in the same order as UnlockWait.
                    this._lockedWaits--;
                }
                this.Unlock();
                onSuccess();
            });

            if (addRunner)
            {
                this.AddRunner(runner);
            }
        }

        /// <summary>
        /// Вызывает onSuccess при выполнении condition,
        /// разрешая действия до этого момента
        /// </summary>
        protected void UpdateUntil(Func<bool> condition, Action onSuccess)
        {
            // Takes no lock, so input stays available while waiting, but Stop still halts the
            // runner.
            Runner runner = Runner.UpdateUntil(condition, onSuccess);
            this.AddRunner(runner);
        }

        protected void ShowPointerTarget(TutorialTargetAnimButton target, string text, Action<PointerData> onInitPointer, Action onClick = null)
        {
            GameObject point = target.PointerPosition != null ? target.PointerPosition : target.gameObject;
            this.ShowPointer(point, text, onInitPointer);

            target.MoveUp(() =>
            {
                this.HidePointer();
                this.PointerCallback(onClick);
            });
        }

        private void HidePointer()
        {
            TutorialLayer.Instance.Hide();
            TutorialLayer.Instance.HidePointer();
        }

        protected void ShowHelp(List<TutorialHelpText> helpDataList, Action onSuccess = null)
        {
            TutorialLayer.Instance.ShowHelp(helpDataList, onSuccess);
        }

        protected void OnEvent(string eventName, Action action)
        {
            // Each OnEvent registration fires at most once.
            EventNotifier<TutorialEvent>.Instance.ListenOnce(eventName, action);
        }

        protected void OnEvent(string eventName, Action<Action> action)
        {
            EventNotifier<TutorialEvent>.Instance.ListenOnce(eventName, action);
        }

        protected void OnEvent(string eventName, Action<bool> action)
        {
            EventNotifier<TutorialEvent>.Instance.ListenOnce(eventName, action);
        }

        protected void OnEvent<T>(string eventName, Action<T> action)
        {
            EventNotifier<TutorialEvent>.Instance.ListenOnce(eventName, action);
        }

        protected void LockUntilTrigger(TutorialTrigger trigger, Action action, bool addRunner = true)
        {
            // HasAndRemove consumes the trigger, so one Set satisfies one waiter. A trigger
            // already set before this call is taken on the first evaluation.
            this.LockUntil(() => TutorialTriggers.HasAndRemove(trigger), action, addRunner);
        }

        protected void WaitTrigger(TutorialTrigger trigger, Action action)
        {
            // The same trigger wait, without locking input.
            this.UpdateUntil(() => TutorialTriggers.HasAndRemove(trigger), action);
        }

        /// <summary>
        /// Lock and Unlock must stay paired, since each wait unlocks exactly once, in its success
        /// path or in Stop.
        /// </summary>
        private void Lock()
        {
            EventSystemManager.Instance.Lock(string.Empty);
        }

        /// <summary>
        /// Counted lock: it is matched by one UnlockWait in a completion callback, or by Stop.
        /// </summary>
        private void LockWait()
        {
            this.Lock();
            this._lockedWaits++;
        }

        private void UnlockWait()
        {
            this._lockedWaits--;
            this.Unlock();
        }

        private void Unlock()
        {
            EventSystemManager.Instance.Unlock(string.Empty);
        }

        /// <summary>
        /// Блокирует интерфейс до получения события eventName, после этого вызывает action
        /// </summary>
        protected void LockUntilEvent(string eventName, Action<Action> action)
        {
            // This lock is not counted in _lockedWaits, so Stop leaves it in place; only the event
            // releases it.
            this.Lock();

            // The Action carried by the event is passed on to action unchanged.
            EventNotifier<TutorialEvent>.Instance.ListenOnce<Action>(eventName, callback =>
            {
                this.Unlock();
                if (action != null)
                {
                    action(callback);
                }
            });
        }

        protected void LockUntilTime(float time, Action action)
        {
            // Counted lock for the delay; Stop releases it if the delay has not ended.
            this.LockWait();

            Runner runner = Runner.Delay(time, () =>
            {
                this.UnlockWait();

                if (action != null)
                {
                    action();
                }
            });

            this.AddRunner(runner);
        }

        protected void LockOneFrame(Action action)
        {
            // The lock lasts one frame, then action runs; Stop releases it if the frame has not
            // passed.
            this.LockWait();

            Runner runner = Runner.DelayOneFrame(() =>
            {
                this.UnlockWait();

                if (action != null)
                {
                    action();
                }
            });

            this.AddRunner(runner);
        }

        #endregion

        protected void ShowStory(string key, Action onSuccess = null)
        {
            // Delegates to TutorialService; onSuccess is passed through unchanged.
            Service<TutorialService>.Instance.ShowStory(key, onSuccess);
        }

        protected void Finish()
        {
            this.Finish(null);
        }

        protected void Finish(Action onSuccess)
        {
            // Stored before OnFinish runs, so its handler can read the continuation; the
            // parameterless Finish stores null.
            this.OnSetFinishSuccess = onSuccess;
            if (this.OnFinish != null)
            {
                this.OnFinish();
            }
        }

        /// <summary>
        /// Ожидает вывода окна Lose и выполняет onSuccess
        /// </summary>
        protected void OnLoseBattle(Action onSuccess = null)
        {
            // The steps are: wait for the lose-view trigger, wait 3 s, point at TapButton, wait
            // for the ShowHelpStrengthen trigger, then point at UserStrengthenBackButton.
            this.LockUntilTrigger(TutorialTrigger.OnShowLoseView, () =>
            {
                this.LockUntilTime(3, () =>
                {
                    this.ShowPointerTarget("TapButton", Localize.Get("TUTORIAL_LOSE_TAB_SCREEN"), pointer =>
                    {
                        pointer.SetTextPosition(-200);
                    }, () =>
                    {
                        this.LockUntilTrigger(TutorialTrigger.ShowHelpStrengthen, () =>
                        {
                            this.ShowPointerTarget("UserStrengthenBackButton",
                                Localize.Get("TUTORIAL_STRENGTHEN_BACK_BUTTON"),
                                pointer => pointer.PointRight().SetTextPosition(-200),
                                () =>
                                {
                                    // Finish runs before onSuccess, so OnFinish handlers run
                                    // first.
                                    this.Finish();

                                    if (onSuccess != null)
                                    {
                                        onSuccess();
                                    }
                                });
                        }, true);
                    });
                });
            }, true);
        }

        /// <summary>
        /// Вывод истории разблокированой функции
        /// </summary>
        protected void ShowUnlockStory(UnlockFeatureType featureType, Action onSuccess = null)
        {
            // featureData is used without a null check, so featureType must have a master entry.
            UnlockFeatureItem featureData = Service<UnlockFeatureService>.Instance.GetMasterUnlockFeaturesByType(featureType);
            Service<TutorialService>.Instance.ShowStory(featureData.Story, onSuccess);
        }

        #region Auto Formation

        /// <summary>
        /// Автоматическая формирование deck по типу кнопки confirm выбора героев
        /// </summary>
        protected void AutoFormation(Action onSuccess)
        {
            // Uses the default button key and confirm text, with no pointer adjustments.
            this.AutoFormation("AutoFormationButton", Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"), null, onSuccess);
        }

        protected void AutoFormation(string key, string textConfirm, Action<PointerData> onInitPointer, Action onSuccess)
        {
            // A 0.15 s locked delay comes before the button search starts.
            this.LockUntilTime(0.15f, () =>
            {
                ShowPointerTarget(key, target =>
                {
                    // Runs as onShowTarget, i.e. right after the pointer is shown on the found
                    // target.
                    target.GetComponent<ButtonSound>().ForceClickOneTime();
                }, Localize.Get("TUTORIAL_AUTO_FORMATION_BUTTON"), "OnClickAutoFormation", null, () =>
                {
                    // After the OnClickAutoFormation event, the step moves to the confirm popup's
                    // Yes button, and onSuccess runs after that click.
                    this.ShowPointerConfirmYes(textConfirm, onInitPointer, onSuccess);
                });
            });
        }

        protected void CheckEmptyDeck(Action onSuccess)
        {
            // A deck with at least one hero continues at once; an empty deck runs the
            // auto-formation steps first.
            if (Service<UserBattleDeckService>.Instance.GetCurrentDeck().UserHeroIdList.Count > 0)
            {
                onSuccess();
            }
            else
            {
                this.AutoFormation(onSuccess);
            }
        }

        #endregion

        #region Hero Selection

        /// <summary>
        /// Выполняет onClick при щелчке по иконке
        /// </summary>
        protected void ShowPointerHeroIcon(Transform iconParent, long userHeroId, RarityType rarity, int level, string text, Action<PointerData> onInitPointer = null, Action onClick = null)
        {
            // Captured by the condition, so the completion callback uses the matched icon.
            GameObject iconButton = null;
            this.LockUntil(() =>
            {
                iconButton = this.GetIconButton(iconParent, userHeroId, rarity, level);
                return iconButton != null;
            }, () =>
            {
                // The same steps as the GameObject overload, written inline.
                HeroIconView heroIconView = iconButton.GetComponent<HeroIconView>();
                if (heroIconView != null)
                {
                    heroIconView.ForceClickOneTime();
                }

                this.ShowPointer(iconButton, text, "OnClickHeroIcon", pointer =>
                {
                    // Resets the offset to zero and sets the text position to -150 before the
                    // caller's adjustments.
                    pointer.LocalTranslate(0, 0, 0).SetTextPosition(-150);

                    if (onInitPointer != null)
                    {
                        onInitPointer(pointer);
                    }
                }, () =>
                {
                    // onClick waits 0.2 s under a counted lock after the hero-icon click event.
                    this.LockUntilTime(0.2f, onClick);
                });
            }, true);
        }

        protected void ShowPointerHeroIcon(Transform iconParent, long userHeroId, string text, Action<PointerData> onInitPointer = null, Action onClick = null)
        {
            GameObject iconButton = null;
            this.LockUntil(() =>
            {
                iconButton = this.GetIconButton(iconParent, userHeroId);
                return iconButton != null;
            }, () =>
            {
                // Matches by Hero.Id, unlike the rarity/level overload, which compares
                // Hero.MasterId.
                this.ShowPointerHeroIcon(iconButton, text, onInitPointer, onClick);
            }, true);
        }

        protected void ShowPointerHeroIcon(GameObject button, string text, Action<PointerData> onInitPointer = null, Action onClick = null)
        {

            // ForceClickOneTime is called on the icon before the pointer appears.
            HeroIconView heroIconView = button.GetComponent<HeroIconView>();
            if (heroIconView != null)
            {
                heroIconView.ForceClickOneTime();
            }

            ShowPointer(button, text, "OnClickHeroIcon", pointer =>
            {
                pointer.LocalTranslate(0, 0, 0).SetTextPosition(-150);

                if (onInitPointer != null)
                {
                    onInitPointer(pointer);
                }
            }, () =>
            {
                this.LockUntilTime(0.2f, onClick);
            });
        }

        protected void GetListHeroIcon(Transform iconParent, List<long> listHeroId, Action<List<GameObject>> onSuccess)
        {
            // Holds icons already taken, so equal ids map to different icons; e.g. ids 101, 101
            // need two icons whose MasterId is 101.
            var listHeroIcon = new List<HeroIconView>();

            this.LockUntil(() =>
            {
                // Each evaluation matches at most the first remaining id, so n ids need at least n
                // evaluations. listHeroId is emptied in place, and the caller sees that.
                if (listHeroId.Count > 0)
                {
                    long heroId = listHeroId[0];
                    var icon = iconParent.GetComponentsInChildren<HeroIconView>().FirstOrDefault(x => !listHeroIcon.Contains(x) && x.HeroIcon.Hero.MasterId == heroId);
                    if (icon != null)
                    {
                        listHeroIcon.Add(icon);
                        listHeroId.RemoveAt(0);

                        icon.HeroIcon.IconStatus = HeroIconStatusType.Normal;
                    }
                }

                // The wait ends only when every id has an icon; an empty list ends it on the first
                // evaluation.
                return listHeroId.Count == 0;
            },
            () =>
            {
                // Icons come back in the order of listHeroId.
                var list = new List<GameObject>();
                foreach (HeroIconView icon in listHeroIcon)
                {
                    list.Add(icon.gameObject);
                }

                onSuccess(list);
            }, true);
        }

        private GameObject GetIconButton(Transform iconParent, long userHeroId, RarityType rarity, int level)
        {
            // All three must match: MasterId against userHeroId, plus rarity and level.
            var icon = iconParent.GetComponentsInChildren<HeroIconView>().FirstOrDefault(x =>
                {
                    return x.HeroIcon.Hero.MasterId == userHeroId &&
                        x.HeroIcon.Hero.Rarity == rarity &&
                        x.HeroIcon.Hero.Level == level;
                });
            if (icon != null)
            {
                // The found icon is set to Normal status on every evaluation that finds it.
                icon.HeroIcon.IconStatus = HeroIconStatusType.Normal;
            }

            return icon != null ? icon.gameObject : null;
        }

        private GameObject GetIconButton(Transform iconParent, long userHeroId)
        {
            var icon = iconParent.GetComponentsInChildren<HeroIconView>().FirstOrDefault(x => x.HeroIcon.Hero.Id == userHeroId);
            if (icon != null)
            {
                icon.HeroIcon.IconStatus = HeroIconStatusType.Normal;
            }

            return icon != null ? icon.gameObject : null;
        }

        #endregion

        #region Skin 

        /// <summary>
        /// Выполняет onClick при щелчке по иконке (Normal)
        /// </summary>
        protected void ShowPointerSkinIcon(Transform iconParent, bool firstOrDefault, string text, Action<PointerData> onInitPointer = null, Action onClick = null)
        {
            GameObject iconButton = null;
            this.LockUntil(() =>
            {
                // When firstOrDefault is true, the first Normal-status skin icon under iconParent
                // is taken; otherwise the last one.
                iconButton = firstOrDefault ? this.GetFirstSkinIconButton(iconParent) : this.GetLastSkinIconButton(iconParent);
                return iconButton != null;
            }, () =>
            {
                this.ShowPointer(iconButton, text, "OnClickSkinIcon", onInitPointer, () =>
                {
                    this.LockUntilTime(0.2f, onClick);
                });
            }, true);
        }

        private GameObject GetFirstSkinIconButton(Transform iconParent)
        {
            HeroSkinIconView icon = iconParent.GetComponentsInChildren<HeroSkinIconView>().FirstOrDefault(x =>
                {
                    return x.HeroSkinIcon.SkinIconStatus == HeroIconStatusType.Normal;
                });
            return icon != null ? icon.gameObject : null;
        }

        private GameObject GetLastSkinIconButton(Transform iconParent)
        {
            HeroSkinIconView icon = iconParent.GetComponentsInChildren<HeroSkinIconView>().LastOrDefault(x =>
                {
                    return x.HeroSkinIcon.SkinIconStatus == HeroIconStatusType.Normal;
                });
            return icon != null ? icon.gameObject : null;
        }

        #endregion

        #region Battle Prepare

        protected void ShowPointerPrepareButton(string text)
        {
            // No pointer adjustments and no click continuation.
            this.ShowPointerTarget("BattlePrepareButton", text, null);
        }

        #endregion

        #region Fix Scroll

        protected void EnableScrolls(GameObject parent, bool enable)
        {
            // A null parent does nothing; otherwise every active LoopVerticalScrollRect at or
            // below parent is switched.
            if (parent != null)
            {
                var scrolls = parent.GetComponentsInChildren<LoopVerticalScrollRect>();
                if (scrolls != null)
                {
                    foreach (var scroll in scrolls)
                    {
                        if (scroll != null)
                        {
                            scroll.enabled = enable;
                        }
                    }
                }
            }
        }

        #endregion

        #region Show Popup

        protected void Confirm(string content, Action onYes, Action onNo = null)
        {
            // Uses the localized YES_BUTTON and NO_BUTTON labels.
            this.Confirm(content, Localize.Get("YES_BUTTON"), Localize.Get("NO_BUTTON"), onYes, onNo);
        }

        protected void Confirm(string content, string textYes, string textNo, Action onYes, Action onNo = null)
        {
            var command = new OpenConfirmPopupCommand();
            command.Content = content;
            command.TextYes = textYes;
            command.TextNo = textNo;
            command.CallbackNo = onNo;
            command.CallbackYes = onYes;
            

            // onYes and onNo are not called here; they travel inside the command to the popup.
            uFrameKernel.Instance.Publish(command);
        }

        #endregion
    }
}
