namespace QuataRen.UserConfig
{
    /// <summary>
    /// 注册检查. The maker's licence scheme is not in the code, so no key, setting or machine is
    /// ever accepted: IsReg always answers false and keeps Reg.IsRegSucess false (trial mode).
    /// </summary>
    public class GetComputerCode
    {
        public bool IsReg()
        {
            Reg.IsRegSucess = false;
            return Reg.IsRegSucess;
        }
    }
}
