/*
 * Internal numeric command codes; a WriteArgument carries one of these as the command sent with
 * its data bytes.
 */
namespace Brilalor.Enums
{
    /// <summary>
    ///     Команды
    /// </summary>
    internal enum Commands
    {
        Fs = 1,
        Fo = 2,
        Ff = 3,
        Fc = 4,
        Di = 5,
        Ft = 6,
        Fr = 7,

        In = 8,
        Id = 9,

        Sn = 10,
        Sd = 11,

        Nt = 12,
        Nd = 13,
        No = 14,
        Nf = 15,

        Nr = 16,

        Re = 17,
        Pr = 18,

        Gp = 19,
        Gt = 20,

        Dt = 21,

        Od = 22,

        Td = 23,

        Vr = 24,

        /// <summary>
        /// Values are explicit, so listing order does not matter (Kf is 25 though listed after Sf's
        /// 26), but changing a number changes the code.
        /// </summary>
        Sf = 26,

        Kf = 25,

        Fk = 29,
        Ic = 30,
        Rm = 31,

        Rs = 33,

        Eс = 34,

        Ss = 39,

        Rg = 40,

        Bi = 41,

        Pa = 42,

        Rn = 43,

        Rj = 45,

        Cr = 48,

        Ct = 50,

        Pj = 53,

        Pz = 55,
        Cc = 56,

        St = 57,
        Cs = 58,
        Wr = 59
    }
}
