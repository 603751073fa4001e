/*
 * Concrete effect view model that adds a public IDisposable field, LoadComponentsDisposable.
 */
using System;

public class ReviewCommonEffectViewModel : ReviewCommonEffectViewModelBase {
        public IDisposable LoadComponentsDisposable;

        public ReviewCommonEffectViewModel(string id) : 
                base(id) {
        }
    }
