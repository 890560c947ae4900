-- Schema and sample data of the ERP application server stand-in (SQLite).
create table Operator (Guid text primary key, Code text, Name text);
create table OperatorGroup (Guid text primary key, Name text);
create table OperatorGroupMember (GroupGuid text, OperatorGuid text);
create table RightModel (Guid text primary key, Name text);
create table RightItem (RightModelGuid text, OrderIndex integer, RightText text);
create table OperatorRight (OperatorGuid text, RightModelGuid text, RightText text);
create table AccountPeriod (FYear integer, FPeriod integer, FType integer, StartDate text);
create table Customer (Code text primary key, Name text);
create table Goods (Code text primary key, Name text);
create table SaleBill (BillCode text primary key, BillDate text, CustomerCode text, GoodsCode text, Qty integer, Amount real, BillState integer);
create table AnalyseReport (Guid text primary key, Code text, Name text, FilterString text, SqlString text, SqlString2 text, PageSize integer, IsNotZip boolean);
create table AnalyseReportConditDefine (Guid text primary key, AnalyseReportGuid text, ConditDefine text, GroupCondit text, BillState text, IsGroupSum boolean, IsDateVisible integer, ShowBillDate boolean, ShowAuditingDate boolean, ShowOKDate boolean);
create table ConditSelectGuid (ConditDefineGuid text, DataSelectType text, SelectGuid text);
create table FilterScheme (Guid text primary key, Name text, AnalyseReportGuid text, OperatorGuid text);
create table FilterSchemeDetail (FilterSchemeGuid text, FKey text, FValue text, FType integer);
create table FilterSchemeField (FilterSchemeGuid text, Guid text, FieldName text, FieldDescription text, OrderIndex integer, IsVisible boolean);
create table FilterSchemeRight (FilterSchemeGuid text, IsGroup integer, OperatorGroupGuid text);

insert into Operator values ('OP-ADMIN', 'admin', '管理员'), ('OP-LI', 'li', '李四'), ('OP-ZHANG', 'zhang', '张三');
insert into OperatorGroup values ('GR-SALE', '销售组');
insert into OperatorGroupMember values ('GR-SALE', 'OP-ZHANG');
insert into RightModel values ('RM-REPORT', '报表过滤器');
insert into RightItem values ('RM-REPORT', 1, '新增方案'), ('RM-REPORT', 2, '修改方案'), ('RM-REPORT', 3, '删除方案'), ('RM-REPORT', 4, '清除方案'), ('RM-REPORT', 5, '授权方案');
insert into OperatorRight select 'OP-ADMIN', RightModelGuid, RightText from RightItem;
insert into OperatorRight values ('OP-LI', 'RM-REPORT', '新增方案'), ('OP-LI', 'RM-REPORT', '修改方案');

-- Each period starts on the 26th of the month before.
with recursive p(y, m) as (select 2024, 1 union all select y + m / 12, m % 12 + 1 from p where y * 100 + m < 202712)
insert into AccountPeriod select y, m, 0, date(printf('%04d-%02d-26', y, m), '-1 month') from p;

insert into Customer values ('C001', '东方商贸'), ('C002', '南方药业'), ('C003', '北方百货');
insert into Goods values ('G001', '阿莫西林胶囊'), ('G002', '维生素C片'), ('G003', '板蓝根颗粒');
insert into SaleBill values
  ('S001', '2026-10-05', 'C001', 'G001', 10, 100.0, 1),
  ('S002', '2026-10-20', 'C002', 'G002', 5, 75.0, 0),
  ('S003', '2026-10-28', 'C001', 'G002', 8, 120.0, 1),
  ('S004', '2026-11-10', 'C003', 'G003', 2, 60.0, 1),
  ('S005', '2026-11-27', 'C001', 'G001', 4, 40.0, 0),
  ('S006', '2026-12-01', 'C002', 'G001', 6, 60.0, 1),
  ('S007', '2026-12-05', 'C002', 'G003', 3, 90.0, 1),
  ('S008', '2026-12-10', 'C003', 'G002', 7, 105.0, 0),
  ('S009', '2026-12-12', 'C001', 'G003', 1, 30.0, 1),
  ('S010', '2026-12-20', 'C003', 'G001', 9, 90.0, 1);

insert into AnalyseReport values ('RPT-SALE-DETAIL', 'XS001', '销售明细表', 'b.Qty;数量|b.Amount;金额',
  'select b.BillCode as 单据号, b.BillDate as 单据日期, c.Name as 客户, g.Name as 商品, b.Qty as 数量, b.Amount as 金额 from SaleBill b join Customer c on c.Code = b.CustomerCode join Goods g on g.Code = b.GoodsCode where date(b.BillDate) between date(@STARTDATE) and date(@ENDDATE) [过滤条件] order by b.BillCode',
  '', 3, 0);
insert into AnalyseReportConditDefine values ('CD-SALE-DETAIL', 'RPT-SALE-DETAIL', 'b.CustomerCode;客户;Customer|b.GoodsCode;商品;Goods', '',
  '单据状态;&全部;and b.BillState=0&未审核;and b.BillState=1&已审核', 0, 1, 1, 0, 0);
insert into ConditSelectGuid values ('CD-SALE-DETAIL', 'Customer', 'Code'), ('CD-SALE-DETAIL', 'Goods', 'Code');

insert into AnalyseReport values ('RPT-SALE-SUM', 'XS002', '销售汇总表', 'b.Qty;数量|b.Amount;金额',
  'select [分组依据字段名和标题], sum(b.Qty) as 数量, sum(b.Amount) as 金额 from SaleBill b where date(b.BillDate) between date(@STARTDATE) and date(@ENDDATE) [过滤条件] group by [分组依据字段名]',
  '', 0, 1);
insert into AnalyseReportConditDefine values ('CD-SALE-SUM', 'RPT-SALE-SUM', 'b.CustomerCode;客户;Customer', 'b.CustomerCode;客户|b.GoodsCode;商品', '', 1, 3, 0, 0, 0);
insert into ConditSelectGuid values ('CD-SALE-SUM', 'Customer', 'Code');
