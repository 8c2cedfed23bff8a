namespace TalraLix
{
    /// <summary>
    /// The J1939 parameter groups that the regulator decoders switch on.
    /// </summary>
    static class J1939
    {
        public enum parameterGroup
        {
            AlternatorCommandX = 0xFFD1,
            AlternatorCommandV = 0xFFD2,
            EngineSpeed = 0xFED5,
            ElectricalPotential = 0xFEF7,
            ElectricalPotential2 = 0xFE8D,
            SOLMEDEXProprietary1 = 0xFFC8,
            SOLMEDEXProprietary2 = 0xFFC9,
            SOLMEDEXProprietary6 = 0xFFE0,
            Temperature2 = 0xFE50,
            Temperature = 0xFEA7
        }
    }
}
