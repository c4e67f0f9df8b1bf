namespace Hope.Common.Code
{
    public enum OperationEventCode : short
    {
        GetRoleInfo,
        GetPlayerData,
        获取洪荒战斗准备信息,
        洪荒_创建战斗,
        洪荒_连续战斗掷骰子,
        洪荒_广告,
        洪荒_签到,
        洪荒_扫荡副本,
        主神宝库详情,
        主神宝库升级,
        主神宝库清空,
        主神宝库选择物品,
    }

    public enum EventCode : byte
    {
        FightChanelEvent,

        /// <summary>Carries a SubEventCode under ParameterCode.SubCode.</summary>
        SubEvent,
    }

    public enum SubEventCode : short
    {
        洪荒_战斗准备,
        主神宝库_请求列表,
        主神宝库_添加物资,
        主神宝库_删除物资,
    }

    /// <summary>
    /// Starts at 10: the keys below it are the raw keys, the operation arguments and the video record
    /// keys that meet these in one dictionary.
    /// </summary>
    public enum ParameterCode : byte
    {
        SubCode = 10,
        Id,
        Name,
        Level,
        提示信息,
        连续战斗中,
        挑战中,
        Camp,
        IsEnable,
        兆头信息,
        玩家信息,
        SupportUse,
        SupportEnable,
        SupportPrice,
        Round,
        Stage,
        BattleUnits,
        Video,
        IsPrePk,
        ShowType,
        ExplosionType,
        EffectType,
        ExternalTargetIdList,
    }

    public enum FightEventCode : byte
    {
        BattleStart,
        BattleUnits,
        RoundStage,
        InputStage,
        BattleVideo,
        BattleEnd,
    }

    public enum BattleCamp : byte
    {
    }

    public enum RoundStageTypeCode : byte
    {
    }

    public enum BattleClientBehaviorTypeCode : byte
    {
        静态动作,
        近战攻击,
        被攻击动作,
        群体特效,
        倒地动作,
        离场动作,
        复位动作,
    }

    /// <summary>Starts at 1: key 0 of a video record is its behavior type.</summary>
    public enum BattleParameterCode : byte
    {
        Owner = 1,
        Target,
        Hp,
        Buffs,
        Message,
    }

    /// <summary>0 is no show type.</summary>
    public enum BattleShowTypeCode : byte
    {
        普攻 = 1,
        暴击,
    }

    public enum ExplosionTypeCode : byte
    {
    }

    public enum EffectTypeCode : byte
    {
    }

    public enum BattleUnitId : byte
    {
        B_F_1,
        B_B_1,
        B_B_2,
        B_B_3,
        B_B_4,
        B_B_5,
        R_B_3,
    }

    public enum ModelTypeId
    {
    }

    public enum BuffType : byte
    {
        眩晕,
        流血,
        破防,
    }

    public enum SmartAdTypeCode
    {
    }

    public enum QualityTypeCode
    {
    }

    public enum 主神底部按钮类型
    {
        首页,
        战斗,
    }
}
