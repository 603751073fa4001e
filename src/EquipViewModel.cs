/*
 * Defines EquipViewModel and three IComparer<ViewModel> types that order lists of equipment view
 * models. Each comparer casts both arguments to its expected view model type and takes out the
 * equipment record. It then compares the records key by key, moving to the next key only on a tie,
 * with Id as the last key. A SortDirection chosen at construction decides whether the result is
 * negated. Pairs that fail the cast or carry a null record compare as equal, so they get no
 * defined order relative to each other.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

using UnityEngine;

public class EquipViewModel : EquipViewModelBase
{
    public EquipViewModel(string id) : base(id)
    {
    }

    public class MasterEquipComparer : IComparer<ViewModel>
    {
        /// <summary>
        /// This field is public and can be changed. Changing it between sorts flips later results,
        /// but changing it during a sort makes the comparer inconsistent.
        /// </summary>
        public SortDirection SortDirection;

        public MasterEquipComparer(SortDirection dir)
        {
            SortDirection = dir;
        }

        public int Compare(ViewModel x, ViewModel y)
        {
            var equipAViewModel = x as MasterEquipViewModel;
            var equipBViewModel = y as MasterEquipViewModel;
            // If either side has the wrong type, including null, the code falls through to return
            // 0 rather than throwing.
            if (equipAViewModel != null && equipBViewModel != null)
            {
                MasterEquip equipA = equipAViewModel.MasterEquip;
                MasterEquip equipB = equipBViewModel.MasterEquip;

                if (equipA != null && equipB != null)
                {
                    return CompareMasterEquip(equipA, equipB);
                }
            }

            return 0;
        }

        public int CompareMasterEquip(MasterEquip xx, MasterEquip yy)
        {
            // The keys run IconId, then Rarity, then Id. For example, IconId 3 against 5 gives a
            // negative result before Rarity is read, and Descending turns it positive so the 5
            // sorts first.
            int result = xx.IconId.CompareTo(yy.IconId);
            if (result == 0)
            {
                result = xx.Rarity.CompareTo(yy.Rarity);
            }

            if (result == 0)
            {
                result = xx.Id.CompareTo(yy.Id);
            }

            // Negation applies only to records that were actually compared, so unresolvable pairs
            // stay at 0 in both directions.
            return SortDirection == SortDirection.Descending ? -result : result;
        }
    }

    public class UserEquipComparer : IComparer<ViewModel>
    {
        public SortDirection SortDirection;

        public UserEquipComparer(SortDirection dir)
        {
            SortDirection = dir;
        }

        public int Compare(ViewModel x, ViewModel y)
        {
            var equipAViewModel = x as EquipViewModel;
            var equipBViewModel = y as EquipViewModel;
            if (equipAViewModel != null && equipBViewModel != null)
            {
                UserEquip equipA = equipAViewModel.UserEquip;
                UserEquip equipB = equipBViewModel.UserEquip;

                if (equipA != null && equipB != null)
                {
                    return CompareUserEquip(equipA, equipB);
                }
            }

            return 0;
        }

        public int CompareUserEquip(UserEquip xx, UserEquip yy)
        {
            // This dereferences Master on both sides, so each UserEquip needs a non-null Master;
            // Compare checks only the UserEquip references themselves.
            int result = xx.Master.Rarity.CompareTo(yy.Master.Rarity);
            if (result == 0)
            {
                result = xx.Level.CompareTo(yy.Level);
            }

            if (result == 0)
            {
                // CreateTime breaks ties left after Rarity and Level, and Id settles anything
                // still equal.
                result = xx.CreateTime.CompareTo(yy.CreateTime);
            }

            if (result == 0)
            {
                result = xx.Id.CompareTo(yy.Id);
            }

            return SortDirection == SortDirection.Descending ? -result : result;
        }
    }

    public class MasterEquipMiniComparer : IComparer<ViewModel>
    {
        public SortDirection SortDirection;

        public MasterEquipMiniComparer(SortDirection dir)
        {
            SortDirection = dir;
        }

        public int Compare(ViewModel x, ViewModel y)
        {
            // This reads the Equip property of the mini view model but applies the same key order
            // as MasterEquipComparer.
            var equipAViewModel = x as MasterEquipMiniViewModel;
            var equipBViewModel = y as MasterEquipMiniViewModel;
            if (equipAViewModel != null && equipBViewModel != null)
            {
                MasterEquip equipA = equipAViewModel.Equip;
                MasterEquip equipB = equipBViewModel.Equip;

                if (equipA != null && equipB != null)
                {
                    return CompareMasterEquip(equipA, equipB);
                }
            }

            return 0;
        }

        public int CompareMasterEquip(MasterEquip xx, MasterEquip yy)
        {
            int result = xx.IconId.CompareTo(yy.IconId);
            if (result == 0)
            {
                result = xx.Rarity.CompareTo(yy.Rarity);
            }

            if (result == 0)
            {
                result = xx.Id.CompareTo(yy.Id);
            }

            return SortDirection == SortDirection.Descending ? -result : result;
        }
    }
}
