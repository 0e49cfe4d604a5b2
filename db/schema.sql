-- EvreTix 游戏充值：表结构与演示数据（PostgreSQL）

create table UserInfo (
    UserID serial primary key,
    UserName varchar(50) not null unique,
    UserPwd varchar(50) not null,  -- MD5（大写十六进制）
    GroupID int not null default 0
);

-- 支付平台：Rate 为手续费百分比
create table PayPlat (
    PayPlatID serial primary key,
    PayPlatName varchar(50) not null,
    PayClass int not null,
    payType varchar(50) not null,
    Rate numeric(10,2) not null default 0,
    GroupID int not null
);

-- 卡种：faceno 为该卡各面额代码，以 | 分隔
create table GM_platCard (
    platCardID serial primary key,
    platclass int not null,
    cardno varchar(50) not null,
    cardName varchar(50) not null,
    faceno varchar(500) not null
);

-- 面额
create table GM_Card (
    CardID serial primary key,
    faceno varchar(50) not null unique,
    money numeric not null
);

create sequence PaymentNum_Seq;

create table Payment (
    PaymentID serial primary key,
    UserID int not null,
    PayPlatID int not null,
    PaymentNum varchar(50) not null unique,
    MoneyPay numeric(18,2) not null,
    MoneyTrue numeric(18,2) not null,
    PayTime timestamp not null,
    SuccessTime timestamp,
    Status int not null default 0,
    PlatformInfo varchar(500),
    Remark varchar(500)
);

-- 游戏订单：支付网关回报已付后 Status 为 1
create table GM_Pay (
    ID serial primary key,
    paymentNum varchar(50) not null,
    payPlatID int not null,
    GameID int not null,
    AreaID int not null,
    GMID int not null,
    GameUser varchar(50) not null,
    CardNum varchar(1000),
    Mobile varchar(50),
    Post_x varchar(500),
    GameIP varchar(50),
    GamePort int,
    Money numeric(18,2) not null,
    Points int not null,
    Ismobile int not null default 0,
    IsSend int not null default 0,
    IsChange int not null default 0,
    PayTime timestamp not null,
    Status int not null default 0,
    IsHidden int not null default 0
);

create table Game_Area (
    ID serial primary key,
    gID int not null,
    GMID int not null,
    AreaName varchar(50) not null,
    ServerIP varchar(50),
    CommPort varchar(10),
    CommPwd varchar(50),
    ExchangeScale int not null default 1,
    coinName varchar(20),
    Reward text not null,
    Rules text,
    Sqlstr text,
    Condition int not null default 0,
    PointMax int not null default 0
);

-- 演示数据：GM 1（组 1，密码 123456），GM 2（组 2，密码 654321）
insert into UserInfo (UserName, UserPwd, GroupID) values
    ('gm1', upper(md5('123456')), 1),
    ('gm2', upper(md5('654321')), 2);

insert into PayPlat (PayPlatName, PayClass, payType, Rate, GroupID) values
    ('神州行充值卡', 6, 'szx', 3.5, 1),
    ('易宝神州行', 7, 'SZX', 4.25, 1),
    ('网银在线', 1, 'payOnline', 1.5, 1),
    ('5173卡', 8, '517', 2.5, 1),
    ('网银在线', 1, 'payOnline', 1, 2);

insert into GM_platCard (platclass, cardno, cardName, faceno) values
    (6, 'szx', '神州行卡', 'szx30|szx50|szx100'),
    (7, 'SZX', '神州行卡', '10|30|50'),
    (8, '517', '5173卡', 'w517_50|w517_100');

insert into GM_Card (faceno, money) values
    ('szx30', 30), ('szx50', 50), ('szx100', 100), ('w517_50', 50), ('w517_100', 100);

insert into Game_Area (gID, GMID, AreaName, ServerIP, CommPort, CommPwd, ExchangeScale, coinName, Reward, Rules, Sqlstr, Condition, PointMax) values
    (1, 1, '电信一区', '127.0.0.1', '9001', 'pwd1', 100, '元宝', '<xml><payOnline>10</payOnline><szx>20</szx><SZX>20</SZX><a>20</a><sdk></sdk><c></c><SNDACARD ></SNDACARD ><ztk></ztk><d></d><ZHENGTU ></ZHENGTU ><jwk></jwk><b></b><JUNNET ></JUNNET ><qqb></qqb><r></r><QQCARD ></QQCARD ><jyk></jyk><q></q><wmk></wmk><u></u><shk></shk><n></n><msk></msk><zfk></zfk><w517>5</w517><rxk></rxk><s></s><ltk></ltk><x></x><UNICOM ></UNICOM ><sxk></sxk><wyk>8</wyk><m>8</m><y></y><YPCARD></YPCARD></xml>', '', 'update account set point=point+{0} where name=''{1}''', 10, 100000),
    (1, 1, '网通二区', '127.0.0.1', '9002', 'pwd2', 50, '金币', '<xml><payOnline></payOnline><szx></szx><SZX></SZX><a></a><sdk></sdk><c></c><SNDACARD ></SNDACARD ><ztk></ztk><d></d><ZHENGTU ></ZHENGTU ><jwk></jwk><b></b><JUNNET ></JUNNET ><qqb></qqb><r></r><QQCARD ></QQCARD ><jyk></jyk><q></q><wmk></wmk><u></u><shk></shk><n></n><msk></msk><zfk></zfk><w517></w517><rxk></rxk><s></s><ltk></ltk><x></x><UNICOM ></UNICOM ><sxk></sxk><wyk></wyk><m></m><y></y><YPCARD></YPCARD></xml>', '', '', 0, 0),
    (1, 2, '电信一区', '127.0.0.1', '9001', 'pwd3', 10, '元宝', '<xml><payOnline></payOnline><szx></szx><SZX></SZX><a></a><sdk></sdk><c></c><SNDACARD ></SNDACARD ><ztk></ztk><d></d><ZHENGTU ></ZHENGTU ><jwk></jwk><b></b><JUNNET ></JUNNET ><qqb></qqb><r></r><QQCARD ></QQCARD ><jyk></jyk><q></q><wmk></wmk><u></u><shk></shk><n></n><msk></msk><zfk></zfk><w517></w517><rxk></rxk><s></s><ltk></ltk><x></x><UNICOM ></UNICOM ><sxk></sxk><wyk></wyk><m></m><y></y><YPCARD></YPCARD></xml>', '', '', 0, 0);

-- 今日订单演示：D001-D005 应列出；D006 隐藏、D007 昨天、D008 属 GM 2、D009 未付，均不列出
insert into GM_Pay (paymentNum, payPlatID, GameID, AreaID, GMID, GameUser, CardNum, Money, Points, IsSend, IsChange, PayTime, Status, IsHidden) values
    ('D001', 1, 1, 1, 1, 'player01', 'szx0001', 30, 3600, 1, 1, now(), 1, 0),
    ('D002', 2, 1, 1, 1, 'player02', 'y001,y002', 40, 4800, 1, 0, now(), 1, 0),
    ('D003', 3, 1, 2, 1, 'player01', ' ', 5, 250, 0, 0, now(), 1, 0),
    ('D004', 4, 1, 2, 1, 'player03', 'w5170001', 50, 2500, 2, 0, now(), 1, 0),
    ('D005', 3, 1, 1, 1, 'player02', ' ', 10, 1100, 1, 2, now(), 1, 0),
    ('D006', 1, 1, 1, 1, 'player01', 'szx0006', 30, 3600, 1, 1, now(), 1, 1),
    ('D007', 1, 1, 1, 1, 'player01', 'szx0007', 30, 3600, 1, 1, now() - interval '1 day', 1, 0),
    ('D008', 5, 1, 3, 2, 'player01', ' ', 10, 100, 1, 1, now(), 1, 0),
    ('D009', 1, 1, 1, 1, 'player01', 'szx0009', 30, 3600, 0, 0, now(), 0, 0);
