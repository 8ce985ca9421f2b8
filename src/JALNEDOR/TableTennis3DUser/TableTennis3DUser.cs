/*
 * Plain data holder for a generate_id, a money amount and an achieve_all string, all set by the
 * constructor.
 */
namespace JALNEDOR.TableTennis3DUser
{
    public class TableTennis3DUser
    {
        public string generate_id;
        public int money;
        public string achieve_all;

        public TableTennis3DUser(string generate_id, int money, string achieve_all)
        {
            this.generate_id = generate_id;
            this.money = money;
            this.achieve_all = achieve_all;
        }
    }
}
