/*
 * Holds display values for five 功法 entries as bindable properties. Each entry has four values: an
 * element attribute, a 加成 value, a 灵根 bonus and the 灵气 needed to upgrade. OnStart fills all twenty
 * with fixed numbers. Every setter writes through SetProperty, and nothing else in the class
 * changes the values afterwards.
 */
using Doozy.Runtime.Signals;
using Peppermint.DataBinding;
using Hope.Common.Code;
using Hope.Common.Protocol;
using ExitGames.Client.Photon;
using UnityEngine;


public class 修真_功法视图 : BaseViewModel<修真_功法视图>
{
    /// <summary>
    /// The enable and disable hooks are empty, so this view registers no network listeners and its
    /// values never follow server events.
    /// </summary>
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }
    protected override void OnStart()
    {
        
        // Every entry gets 加成 10. The entries differ in attribute, 灵根 bonus (15 to 80) and
        // required 灵气 (1234 to 1000000).
        御剑术所属属性 = 功法五行属性.水属性;
        御剑术加成 = 10;
        御剑术灵根加成 = 25;
        御剑术升级所需灵气 = 8542;

        金之守盾所属属性 = 功法五行属性.土属性;
        金之守盾加成 = 10;
        金之守盾灵根加成 = 50;
        金之守盾升级所需灵气 = 1000000;

        如燕法诀所属属性 = 功法五行属性.木属性;
        如燕法诀加成 = 10;
        如燕法诀灵根加成 = 65;
        如燕法诀升级所需灵气 = 9527;

        嗜血心诀所属属性 = 功法五行属性.火属性;
        嗜血心诀加成 = 10;
        嗜血心诀灵根加成 = 80;
        嗜血心诀升级所需灵气 = 1234;

        无相心经所属属性 = 功法五行属性.金属性;
        无相心经加成 = 10;
        无相心经灵根加成 = 15;
        无相心经升级所需灵气 = 1314;
    }

    /// <summary>
    /// Byte-backed with implicit values in declared order, so 金属性 is 0 and 土属性 is 4. Reordering
    /// members changes their numbers.
    /// </summary>
    public enum 功法五行属性:byte
    {
        //金、木、水、火、土
        金属性,
        木属性,
        水属性,
        火属性,
        土属性,
    }

    /// <summary>
    /// The backing field pattern repeats for every property below: the getter reads the field, and
    /// the setter changes it only through SetProperty.
    /// </summary>
    private 功法五行属性 _御剑术所属属性;

    public 功法五行属性 御剑术所属属性
    {
        get => _御剑术所属属性;
        set => SetProperty(ref _御剑术所属属性, value);
    }

    private int _御剑术加成;

    public int 御剑术加成
    {
        get => _御剑术加成;
        set => SetProperty(ref _御剑术加成, value);
    }

    private int _御剑术灵根加成;

    public int 御剑术灵根加成
    {
        get => _御剑术灵根加成;
        set => SetProperty(ref _御剑术灵根加成, value);
    }

    private int _御剑术升级所需灵气;

    public int 御剑术升级所需灵气
    {
        get => _御剑术升级所需灵气;
        set => SetProperty(ref _御剑术升级所需灵气, value);
    }

    private 功法五行属性 _金之守盾所属属性;

    public 功法五行属性 金之守盾所属属性
    {
        get => _金之守盾所属属性;
        set => SetProperty(ref _金之守盾所属属性, value);
    }

    private int _金之守盾加成;

    public int 金之守盾加成
    {
        get => _金之守盾加成;
        set => SetProperty(ref _金之守盾加成, value);
    }

    private int _金之守盾灵根加成;

    public int 金之守盾灵根加成
    {
        get => _金之守盾灵根加成;
        set => SetProperty(ref _金之守盾灵根加成, value);
    }

    private int _金之守盾升级所需灵气;

    public int 金之守盾升级所需灵气
    {
        get => _金之守盾升级所需灵气;
        set => SetProperty(ref _金之守盾升级所需灵气, value);
    }

    private 功法五行属性 _如燕法诀所属属性;

    public 功法五行属性 如燕法诀所属属性
    {
        get => _如燕法诀所属属性;
        set => SetProperty(ref _如燕法诀所属属性, value);
    }

    private int _如燕法诀加成;

    public int 如燕法诀加成
    {
        get => _如燕法诀加成;
        set => SetProperty(ref _如燕法诀加成, value);
    }

    private int _如燕法诀灵根加成;

    public int 如燕法诀灵根加成
    {
        get => _如燕法诀灵根加成;
        set => SetProperty(ref _如燕法诀灵根加成, value);
    }

    private int _如燕法诀升级所需灵气;

    public int 如燕法诀升级所需灵气
    {
        get => _如燕法诀升级所需灵气;
        set => SetProperty(ref _如燕法诀升级所需灵气, value);
    }

    private 功法五行属性 _嗜血心诀所属属性;

    public 功法五行属性 嗜血心诀所属属性
    {
        get => _嗜血心诀所属属性;
        set => SetProperty(ref _嗜血心诀所属属性, value);
    }

    private int _嗜血心诀加成;

    public int 嗜血心诀加成
    {
        get => _嗜血心诀加成;
        set => SetProperty(ref _嗜血心诀加成, value);
    }

    private int _嗜血心诀灵根加成;

    public int 嗜血心诀灵根加成
    {
        get => _嗜血心诀灵根加成;
        set => SetProperty(ref _嗜血心诀灵根加成, value);
    }

    private int _嗜血心诀升级所需灵气;

    public int 嗜血心诀升级所需灵气
    {
        get => _嗜血心诀升级所需灵气;
        set => SetProperty(ref _嗜血心诀升级所需灵气, value);
    }

    private 功法五行属性 _无相心经所属属性;

    public 功法五行属性 无相心经所属属性
    {
        get => _无相心经所属属性;
        set => SetProperty(ref _无相心经所属属性, value);
    }

    private int _无相心经加成;

    public int 无相心经加成
    {
        get => _无相心经加成;
        set => SetProperty(ref _无相心经加成, value);
    }

    private int _无相心经灵根加成;

    public int 无相心经灵根加成
    {
        get => _无相心经灵根加成;
        set => SetProperty(ref _无相心经灵根加成, value);
    }

    private int _无相心经升级所需灵气;

    public int 无相心经升级所需灵气
    {
        get => _无相心经升级所需灵气;
        set => SetProperty(ref _无相心经升级所需灵气, value);
    }
    /// <summary>
    /// The show and hide hooks are empty, so the values set in OnStart stay unchanged while the
    /// view is shown.
    /// </summary>
    public override void OnShowStart()
    {
    }
    

    public void OnHide()
    {
    }
}
