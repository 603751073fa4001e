/*
 * Wires four commands of a character story list view model to controller methods: view, collect
 * reward, load and show reward received. After base initialization the view model is cast and each
 * command's Action is pointed at a handler. Each handler casts the command's sender back to the
 * list view model and forwards it to a same-named virtual method that is empty here.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace Zallero.Zip.Controllers {
    public class CharacterStoryListControllerBase : uFrame.MVVM.Controller {

        public CharacterStoryListControllerBase() {
        }

        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException for any other view model type, so this
            // controller must only be given CharacterStoryListViewModel instances.
            this.InitializeCharacterStoryList(((CharacterStoryListViewModel)(viewModel)));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new CharacterStoryListViewModel(string.Empty);
        }
        
        /// <summary>
        /// An override that skips calling base leaves all four commands without actions, unless the
        /// override assigns them itself.
        /// </summary>
        public virtual void InitializeCharacterStoryList(CharacterStoryListViewModel viewModel) {
            viewModel.ViewCharacterStory.Action = ViewCharacterStoryHandler;
            viewModel.CollectRewardCharacterStory.Action = CollectRewardCharacterStoryHandler;
            viewModel.LoadCharacterStoryList.Action = LoadCharacterStoryListHandler;
            viewModel.ShowStoryRewardReceived.Action = ShowStoryRewardReceivedHandler;
        }

        public virtual void ViewCharacterStory(CharacterStoryListViewModel viewModel) {
        }

        public virtual void CollectRewardCharacterStory(CharacterStoryListViewModel viewModel) {
        }

        public virtual void LoadCharacterStoryList(CharacterStoryListViewModel viewModel) {
        }

        public virtual void ShowStoryRewardReceived(CharacterStoryListViewModel viewModel) {
        }
        
        public virtual void ViewCharacterStoryHandler(ViewCharacterStoryCommand command) {
            this.ViewCharacterStory((command.Sender as CharacterStoryListViewModel));
        }

        public virtual void CollectRewardCharacterStoryHandler(CollectRewardCharacterStoryCommand command) {
            // This is an as cast, so a sender of another type reaches CollectRewardCharacterStory
            // as null.
            this.CollectRewardCharacterStory((command.Sender as CharacterStoryListViewModel));
        }

        public virtual void LoadCharacterStoryListHandler(LoadCharacterStoryListCommand command) {
            this.LoadCharacterStoryList((command.Sender as CharacterStoryListViewModel));
        }

        public virtual void ShowStoryRewardReceivedHandler(ShowStoryRewardReceivedCommand command) {
            this.ShowStoryRewardReceived((command.Sender as CharacterStoryListViewModel));
        }
    }
}
