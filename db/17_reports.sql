-- 客户与应收报表：应收账款余额表及明细、应收款报表2、客户销售统计表、退货管理进度跟踪表、销售明细表
-- 以及退货跟踪表打开的其他模块（客户关系 CRM、生产 WorkM、仓库 WarM）的单据表、列表视图，和财务模块的收款单

-- ===== 其他模块的单据（普通表，由各模块写入；批次 HBatchNo 即退货通知单号） =====
-- 客户关系：客诉记录、客诉处理、客诉判定
DROP TABLE IF EXISTS Crm_CusAppealBill;
CREATE TABLE Crm_CusAppealBill (
  HInterID BIGINT NOT NULL, HEntryID INT NOT NULL, HBillNo VARCHAR(50) NOT NULL, HDate DATE NOT NULL,
  HCusID BIGINT NOT NULL DEFAULT 0, HMaterID BIGINT NOT NULL, HBatchNo VARCHAR(50) NOT NULL DEFAULT '',
  HQty DOUBLE NOT NULL DEFAULT 0, HRemark VARCHAR(200) NOT NULL DEFAULT '', PRIMARY KEY (HInterID, HEntryID));
DROP TABLE IF EXISTS Crm_CusAppealDisposeBill;
CREATE TABLE Crm_CusAppealDisposeBill LIKE Crm_CusAppealBill;
DROP TABLE IF EXISTS Crm_CusAppealResultBill;
CREATE TABLE Crm_CusAppealResultBill LIKE Crm_CusAppealBill;
-- 生产：返工生产任务单
DROP TABLE IF EXISTS Sc_RepairICMOBill;
CREATE TABLE Sc_RepairICMOBill (
  HInterID BIGINT NOT NULL, HEntryID INT NOT NULL, HBillNo VARCHAR(50) NOT NULL, HDate DATE NOT NULL,
  HDeptID BIGINT NOT NULL DEFAULT 0, HMaterID BIGINT NOT NULL, HBatchNo VARCHAR(50) NOT NULL DEFAULT '',
  HQty DOUBLE NOT NULL DEFAULT 0, HRemark VARCHAR(200) NOT NULL DEFAULT '', PRIMARY KEY (HInterID, HEntryID));
-- 仓库：产品入库单（HWhID 入库仓）、调拨单（HSCWhID 调出仓，HWhID 调入仓）
DROP TABLE IF EXISTS Kf_ProductInBill;
CREATE TABLE Kf_ProductInBill (
  HInterID BIGINT NOT NULL, HEntryID INT NOT NULL, HBillNo VARCHAR(50) NOT NULL, HDate DATE NOT NULL,
  HWhID BIGINT NOT NULL DEFAULT 0, HMaterID BIGINT NOT NULL, HBatchNo VARCHAR(50) NOT NULL DEFAULT '',
  HQty DOUBLE NOT NULL DEFAULT 0, HRemark VARCHAR(200) NOT NULL DEFAULT '', PRIMARY KEY (HInterID, HEntryID));
DROP TABLE IF EXISTS Kf_MoveStockBill;
CREATE TABLE Kf_MoveStockBill (
  HInterID BIGINT NOT NULL, HEntryID INT NOT NULL, HBillNo VARCHAR(50) NOT NULL, HDate DATE NOT NULL,
  HSCWhID BIGINT NOT NULL DEFAULT 0, HWhID BIGINT NOT NULL DEFAULT 0, HMaterID BIGINT NOT NULL, HBatchNo VARCHAR(50) NOT NULL DEFAULT '',
  HQty DOUBLE NOT NULL DEFAULT 0, HRemark VARCHAR(200) NOT NULL DEFAULT '', PRIMARY KEY (HInterID, HEntryID));
-- 退货跟踪表写死的两个车间仓
INSERT IGNORE INTO Gy_Warehouse VALUES (151869,'03','返修车间'),(151870,'04','返修仓');

-- ===== 其他模块的列表视图（每行一条单据分录） =====
CREATE OR REPLACE VIEW h_v_Crm_CusAppealBillList AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, b.HBillNo AS 单据号, b.HDate AS 日期, c.HName AS 客户,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次, b.HQty AS 数量, b.HRemark AS 客诉内容
FROM Crm_CusAppealBill b LEFT JOIN Gy_Customer c ON c.HItemID=b.HCusID LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
CREATE OR REPLACE VIEW h_v_Crm_CusAppealDisposeBillList AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, b.HBillNo AS 单据号, b.HDate AS 日期, c.HName AS 客户,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次, b.HQty AS 数量, b.HRemark AS 处理意见
FROM Crm_CusAppealDisposeBill b LEFT JOIN Gy_Customer c ON c.HItemID=b.HCusID LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
CREATE OR REPLACE VIEW h_v_Crm_CusAppealResultBillList AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, b.HBillNo AS 单据号, b.HDate AS 日期, c.HName AS 客户,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次, b.HQty AS 数量, b.HRemark AS 判定结果
FROM Crm_CusAppealResultBill b LEFT JOIN Gy_Customer c ON c.HItemID=b.HCusID LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
CREATE OR REPLACE VIEW h_v_Sc_RepairICMOBillList_K3 AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, b.HBillNo AS 单据号, b.HDate AS 日期, d.HName AS 生产车间,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次, b.HQty AS 数量, b.HRemark AS 备注
FROM Sc_RepairICMOBill b LEFT JOIN Gy_Department d ON d.HItemID=b.HDeptID LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
CREATE OR REPLACE VIEW h_v_Kf_ProductInBillList AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, b.HBillNo AS 单据号, b.HDate AS 日期, b.HWhID, w.HName AS 仓库,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次, b.HQty AS 数量, b.HRemark AS 备注
FROM Kf_ProductInBill b LEFT JOIN Gy_Warehouse w ON w.HItemID=b.HWhID LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
CREATE OR REPLACE VIEW h_v_Kf_MoveStockBillList AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, b.HBillNo AS 单据号, b.HDate AS 日期,
  b.HSCWhID, sw.HName AS 调出仓库, b.HWhID, w.HName AS 调入仓库,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次, b.HQty AS 数量, b.HRemark AS 备注
FROM Kf_MoveStockBill b LEFT JOIN Gy_Warehouse sw ON sw.HItemID=b.HSCWhID LEFT JOIN Gy_Warehouse w ON w.HItemID=b.HWhID
  LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
-- 仓库模块的销售出库单列表（客退出库），与发票取数用的 h_v_Kf_SellOutBillList 分开
CREATE OR REPLACE VIEW h_v_Kf_SellOutBillList_WarM AS
SELECT a.HInterID AS hmainid, b.HEntryID AS hsubid, a.HBillNo AS 单据号, a.HDate AS 日期, c.HName AS 客户, w.HName AS 仓库,
  b.HMaterID, m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, b.HBatchNo AS 批次,
  b.HQty AS 数量, b.HPrice AS 单价, b.HMoney AS 金额, a.HRemark AS 备注
FROM Kf_SellOutBillMain a JOIN Kf_SellOutBillSub b ON b.HInterID=a.HInterID
  LEFT JOIN Gy_Customer c ON c.HItemID=a.HCusID LEFT JOIN Gy_Warehouse w ON w.HItemID=a.HWHID LEFT JOIN Gy_Material m ON m.HItemID=b.HMaterID;
