namespace dradevan.Tools
{
    /// <summary>
    /// 角色的类型 (PublicData.RoleInfo 继承这些枚举)
    /// </summary>
    public class RoleData
    {
        /// <summary>旧版角色 (数值 0-5)</summary>
        public enum RoleType
        {
            HuoYanShen = 0,
            GuangHuiShen = 1,
            TuoShen = 2,
            ShuiShen = 3,
            TianShen = 4,
            HuiHuangDi = 5,
        }

        /// <summary>主角 (存于 KeyUseHero / KeySelectRoleFirst)</summary>
        public enum NSNS_RoleType
        {
            Nan = 0,
            Nv = 1,
        }

        /// <summary>冲客 (数值 = PublicData.arrRoleAttr 的行; 名字用于 "Unlock_" 键 和 "Role_" 预制体)</summary>
        public enum NSNS_FormType
        {
            Nvchongke = 0,
            Xihanan = 1,
            Newgirl = 2,
            Lgn = 3,
            Tianshi = 4,
            Xuezhang = 5,
            EnumLength = 6,
        }
    }
}
