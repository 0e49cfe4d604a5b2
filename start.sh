#!/usr/bin/env bash
# 启动站点：安装所缺的包，启动 PostgreSQL，建库（库不存在时），编译 EvreTix，
# 后台启动 fastcgi-mono-server4（代替 IIS 的 ASP.NET 宿主）与 nginx（127.0.0.1:8080）。
#   ./start.sh         启动
#   ./start.sh reset   先删库，按 db/schema.sql 重建，再启动
#   ./start.sh stop    停止本脚本启动的两个服务
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
mkdir -p run

stop_servers() {
    for p in run/nginx.pid run/fastcgi.pid; do
        if [ -f $p ]; then kill "$(cat $p)" 2>/dev/null || true; rm -f $p; fi
    done
}
if [ "$1" = stop ]; then stop_servers; exit 0; fi

missing=""
command -v mono >/dev/null || missing="$missing mono-devel"
command -v fastcgi-mono-server4 >/dev/null || missing="$missing mono-fastcgi-server4"
command -v nginx >/dev/null || [ -x /usr/sbin/nginx ] || missing="$missing nginx-light"
command -v pg_ctlcluster >/dev/null || missing="$missing postgresql"
command -v curl >/dev/null || missing="$missing curl"
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

# PostgreSQL：启动已有的第一个集群
read -r pgver pgname _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$pgver" "$pgname" start 2>/dev/null || true
pg() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
if [ "$1" = reset ]; then pg -c "drop database if exists evretix"; fi
if [ "$(pg -c "select 1 from pg_database where datname='evretix'")" != 1 ]; then
    [ "$(pg -c "select 1 from pg_roles where rolname='evretix'")" = 1 ] || pg -c "create role evretix login password 'evretix'"
    pg -c "create database evretix owner evretix"
    PGPASSWORD=evretix psql -h 127.0.0.1 -U evretix -d evretix -v ON_ERROR_STOP=1 -q -f db/schema.sql
fi

dotnet build EvreTix -nologo -v q

stop_servers
nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
/usr/sbin/nginx -p "$ROOT/" -c nginx.conf

# 首个请求要编译 App_Code，等它完成
for i in $(seq 1 120); do
    curl -sf -o /dev/null -m 60 "http://127.0.0.1:8080/User/Game/Default.aspx?GMID=1&gID=1" && break
    sleep 1
done

cat <<TXT
站点已启动：
  充值页        http://127.0.0.1:8080/User/Game/Default.aspx?GMID=1&gID=1   （指定分区加 &aID=1）
  GM 登录       http://127.0.0.1:8080/User/Login.aspx   （gm1 / 123456）
  今日订单      http://127.0.0.1:8080/User/Payment.aspx
  分区修改      http://127.0.0.1:8080/User/manage_playgame_updateGM.aspx?ID=1
停止：./start.sh stop
TXT
