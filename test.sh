#!/usr/bin/env bash
# 重建数据库、启动站点、跑测试，无论结果都停止服务
cd "$(dirname "$0")"
./start.sh reset || { ./start.sh stop; exit 1; }
dotnet test tests
status=$?
./start.sh stop
exit $status
