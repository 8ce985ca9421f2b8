/// <summary>
/// 対戦相手のパラメータ。各値は0～20
/// </summary>
public class AIParameter
{
    // 国、並び順は国画像と地球の角度のリストと同じ
    public enum Country
    {
        /// <summary>
        /// Values follow declaration order, from 0 for China to 22 for USA, so inserting a member
        /// renumbers every later one.
        /// </summary>
        China,
        Korea,
        HongKong,
        Japan,
        Taiwan,
        Singapore,
        India,
        Thailand,
        Germany,
        Sweden,
        France,
        England,
        Spain,
        Italy,
        Russia,
        Austria,
        Egypt,
        Nigeria,
        Brazil,
        Mexico,
        Canada,
        Australia,
        USA
    }

    public float power;
    public float spin;
    public float control;
    public float stamina;
    public string nameJPN;
    public string nameENG;
    // ランキング順位
    public int rank;

    /// <summary>
    /// Copies each argument into its field as given; nothing clamps the stats, so keeping them in
    /// the 0 to 20 range is up to the caller.
    /// </summary>
    public AIParameter(string nameJPN, string nameENG, int rank, float power, float spin, float control, float stamina)
    {
        this.nameJPN = nameJPN;
        this.nameENG = nameENG;
        this.rank = rank;
        this.power = power;
        this.spin = spin;
        this.control = control;
        this.stamina = stamina;
    }
}
