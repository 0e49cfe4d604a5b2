/*
 * Reads and edits rows of Game_Area. Lists come back sorted by ID, and a lookup of a missing ID
 * gives a default model.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 游戏分区
    /// </summary>
    public class B_Game_Area
    {
        public DataTable searchAreaByUser(int GMID, int gID)
        {
            return SqlHelper.ExecuteTable("select * from Game_Area where GMID=@p0 and gID=@p1 order by ID", GMID, gID);
        }

        public DataTable searchAreaByGMID(int GMID)
        {
            return SqlHelper.ExecuteTable("select * from Game_Area where GMID=@p0 order by ID", GMID);
        }

        /// <summary>
        /// 无此分区时得空模型
        /// </summary>
        public M_Game_Area searchGArea(int ID)
        {
            return SqlHelper.GetModel<M_Game_Area>("select * from Game_Area where ID=@p0", ID);
        }

        public int getGMIDByAreaID(int ID)
        {
            // ExecuteScalar yields null when no row matches, and Convert.ToInt32(null) is 0, so an
            // unknown area ID returns GMID 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("select GMID from Game_Area where ID=@p0", ID));
        }

        /// <summary>
        /// 按 ID 保存修改页所设的字段（gID 不变）
        /// </summary>
        public void updateGArea(M_Game_Area model)
        {
            // ID is bound first as @p0 and the twelve fields follow as @p1 to @p12, so the
            // argument order must match the placeholders; gID is not in the set list.
            SqlHelper.ExecuteScalar("update Game_Area set AreaName=@p1, ServerIP=@p2, CommPort=@p3, CommPwd=@p4, ExchangeScale=@p5, coinName=@p6, PointMax=@p7, Condition=@p8, Reward=@p9, GMID=@p10, Rules=@p11, Sqlstr=@p12 where ID=@p0",
                model.ID, model.AreaName, model.ServerIP, model.CommPort, model.CommPwd, model.ExchangeScale, model.coinName, model.PointMax, model.Condition, model.Reward, model.GMID, model.Rules, model.Sqlstr);
        }
    }
}
