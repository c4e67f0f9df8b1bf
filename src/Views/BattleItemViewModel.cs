/*
 * Holds the bound values of one battle unit slot and of each buff shown on it. Every settable
 * value except the two RectTransforms goes through SetProperty, so binders are told of a change.
 * The scene fills in the RectTransforms, and the battle screen fills in the rest from server
 * events.
 */
using Hope.Common.Code;
using Peppermint.DataBinding;
using UnityEngine;

/// <summary>
/// The battle screen's view models of a unit slot and of a buff on it.
/// </summary>
public static class 战斗视图
{
    /// <summary>
    /// One unit slot. RectTransform and CenterRectTransform are the slot's place in the scene, given
    /// to it by the scene.
    /// </summary>
    public class BattleItemViewModel : BindableObject
    {
        private bool _isReady;
        private BattleUnitId _id;
        private string _unitName;
        private int _hp;
        private int _hpMax;
        private float _hpBar;
        private int _level;
        private string _sprite;

        /// <summary>
        /// The program counts the slots whose IsReady is set to report how many units are on show
        /// once a battle has ended.
        /// </summary>
        public bool IsReady
        {
            get => _isReady;
            set => SetProperty(ref _isReady, value);
        }

        public BattleUnitId Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string UnitName
        {
            get => _unitName;
            set => SetProperty(ref _unitName, value);
        }

        public int Hp
        {
            get => _hp;
            set => SetProperty(ref _hp, value);
        }

        public int HpMax
        {
            get => _hpMax;
            set => SetProperty(ref _hpMax, value);
        }

        public float HpBar
        {
            get => _hpBar;
            set => SetProperty(ref _hpBar, value);
        }

        public int Level
        {
            get => _level;
            set => SetProperty(ref _level, value);
        }

        public string Sprite
        {
            get => _sprite;
            set => SetProperty(ref _sprite, value);
        }

        /// <summary>
        /// The list object is get-only, so binders keep the same list and follow only its added and
        /// removed buffs.
        /// </summary>
        public ObservableList<BattleItemBuffViewModel> Buffs { get; } = new ObservableList<BattleItemBuffViewModel>();

        /// <summary>
        /// RectTransform and CenterRectTransform are plain properties, so changing them sends no
        /// change notice to any binder.
        /// </summary>
        public RectTransform RectTransform { get; set; }

        public RectTransform CenterRectTransform { get; set; }
    }

    public class BattleItemBuffViewModel : BindableObject
    {
        private string _buffName;

        public string BuffName
        {
            get => _buffName;
            set => SetProperty(ref _buffName, value);
        }
    }
}
