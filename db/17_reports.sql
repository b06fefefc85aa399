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
-- 仓库：产品入库单（HWhID 入库仓）、调拨单（HSCWhID 车间仓，HWhID 仓库；方向由单据决定）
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
  b.HSCWhID, sw.HName AS 车间仓库, b.HWhID, w.HName AS 仓库,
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

-- ===== 财务模块的收款单（普通表，由财务模块写入） =====
DROP TABLE IF EXISTS Cw_ReceiveBill;
CREATE TABLE Cw_ReceiveBill (
  HInterID BIGINT AUTO_INCREMENT PRIMARY KEY, HBillNo VARCHAR(50) NOT NULL, HDate DATE NOT NULL,
  HCusID BIGINT NOT NULL, HEmpID BIGINT NOT NULL DEFAULT 0, HCurID BIGINT NOT NULL DEFAULT 0,
  HMoney DOUBLE NOT NULL DEFAULT 0, HRemark VARCHAR(200) NOT NULL DEFAULT '');

-- 代码范围：开始或结束为空时不限
DROP FUNCTION IF EXISTS h_f_Xs_InRange;
CREATE FUNCTION h_f_Xs_InRange(HValue VARCHAR(100), HBegin VARCHAR(100), HEnd VARCHAR(100)) RETURNS TINYINT DETERMINISTIC
  RETURN (HBegin = '' OR HValue >= HBegin) AND (HEnd = '' OR HValue <= HEnd);

-- ===== 应收发生额：销售发票、销售专用发票（红字发票金额为负）增加应收，收款单减少应收；作废的发票不计 =====
CREATE OR REPLACE VIEW h_v_Xs_ShouldIncomeEntry AS
SELECT m.HCusID, m.HCurID, m.HEmpID, m.HDate, m.HBillNo, '销售发票' AS 摘要, s.HlineTotal AS 应收, 0 AS 实收
FROM Xs_InvoiceBillMain m JOIN Xs_InvoiceBillSub s ON s.HInterID=m.HInterID WHERE m.HDeleteMan=''
UNION ALL
SELECT m.HCusID, m.HCurID, m.HEmpID, m.HDate, m.HBillNo, '销售专用发票', s.HlineTotal, 0
FROM Xs_InvoiceSpecBillMain m JOIN Xs_InvoiceSpecBillSub s ON s.HInterID=m.HInterID WHERE m.HDeleteMan=''
UNION ALL
SELECT HCusID, HCurID, HEmpID, HDate, HBillNo, '收款单', 0, HMoney FROM Cw_ReceiveBill;

DELIMITER $$
-- 应收账款余额表：按客户、币别、业务员汇总开始日期前的余额、期间内的应收与收款、期末余额。
-- 年度、期间与两个常数（3、1）由报表写死传入，不参与计算；HShow=0 时不列期末余额为零的行；
-- HSumFlag=1 时按 HSumType（业务员/币别）在各组后加小计行
DROP PROCEDURE IF EXISTS h_p_Xs_ShouldIncomeReport$$
CREATE PROCEDURE h_p_Xs_ShouldIncomeReport(IN HYear INT, IN HPeriod INT, IN HBDate VARCHAR(30), IN HEDate VARCHAR(30),
  IN HBCus VARCHAR(50), IN HECus VARCHAR(50), IN HBEmp VARCHAR(50), IN HEEmp VARCHAR(50), IN HBCur VARCHAR(50), IN HECur VARCHAR(50),
  IN HType INT, IN HFlag INT, IN HSumFlag INT, IN HSumType VARCHAR(50), IN HShow INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS t_ShouldIncome;
  CREATE TEMPORARY TABLE t_ShouldIncome AS
  SELECT e.HCusID, c.HNumber AS 客户代码, c.HName AS 客户, e.HEmpID, IFNULL(p.HName,'') AS 业务员, e.HCurID, IFNULL(r.HName,'') AS 币别,
    ROUND(SUM(CASE WHEN e.HDate < CAST(HBDate AS DATE) THEN e.应收 - e.实收 ELSE 0 END), 2) AS 期初余额,
    ROUND(SUM(CASE WHEN e.HDate >= CAST(HBDate AS DATE) THEN e.应收 ELSE 0 END), 2) AS 本期应收,
    ROUND(SUM(CASE WHEN e.HDate >= CAST(HBDate AS DATE) THEN e.实收 ELSE 0 END), 2) AS 本期收款,
    ROUND(SUM(e.应收 - e.实收), 2) AS 期末余额
  FROM h_v_Xs_ShouldIncomeEntry e JOIN Gy_Customer c ON c.HItemID=e.HCusID
    LEFT JOIN Gy_Employee p ON p.HItemID=e.HEmpID LEFT JOIN Gy_Currency r ON r.HItemID=e.HCurID
  WHERE e.HDate <= CAST(HEDate AS DATE) AND h_f_Xs_InRange(c.HNumber, HBCus, HECus)
    AND h_f_Xs_InRange(IFNULL(p.HNumber,''), HBEmp, HEEmp) AND h_f_Xs_InRange(IFNULL(r.HNumber,''), HBCur, HECur)
  GROUP BY e.HCusID, c.HNumber, c.HName, e.HEmpID, p.HName, e.HCurID, r.HName
  HAVING HShow = 1 OR 期末余额 <> 0;
  IF HSumFlag = 1 THEN
    SELECT HCusID, 客户代码, 客户, HEmpID, 业务员, HCurID, 币别, 期初余额, 本期应收, 本期收款, 期末余额 FROM (
      SELECT t.*, IF(HSumType='币别', 币别, 业务员) AS 组, 0 AS 小计 FROM t_ShouldIncome t
      UNION ALL
      SELECT 0, '', '小计', 0, IF(HSumType='币别','',业务员), 0, IF(HSumType='币别',币别,''),
        SUM(期初余额), SUM(本期应收), SUM(本期收款), SUM(期末余额), IF(HSumType='币别', 币别, 业务员), 1
      FROM t_ShouldIncome GROUP BY IF(HSumType='币别', 币别, 业务员)) x
    ORDER BY 组, 小计, 客户代码;
  ELSE
    SELECT * FROM t_ShouldIncome ORDER BY 客户代码, 币别, 业务员;
  END IF;
  DROP TEMPORARY TABLE t_ShouldIncome;
END$$

-- 应收账款余额明细：一个客户、币别、业务员的期初余额行，期间内逐张单据（金额为零的不列），及滚动余额
DROP PROCEDURE IF EXISTS h_p_YSYF_ShouldIncomeEntryReport$$
CREATE PROCEDURE h_p_YSYF_ShouldIncomeEntryReport(IN HYear INT, IN HPeriod INT, IN HBDate VARCHAR(30), IN HEDate VARCHAR(30),
  IN HType INT, IN HCusID BIGINT, IN HCurID BIGINT, IN HEmpID BIGINT, IN HFlag INT)
BEGIN
  SELECT 日期, 单据号, 摘要, 本期应收, 本期实收, ROUND(SUM(本期应收 - 本期实收) OVER (ORDER BY 序, 日期, 单据号), 2) AS 余额 FROM (
    SELECT 0 AS 序, CAST(HBDate AS DATE) AS 日期, '' AS 单据号, '期初余额' AS 摘要,
      ROUND(IFNULL(SUM(e.应收 - e.实收), 0), 2) AS 本期应收, 0 AS 本期实收
    FROM h_v_Xs_ShouldIncomeEntry e
    WHERE e.HCusID=HCusID AND e.HCurID=HCurID AND e.HEmpID=HEmpID AND e.HDate < CAST(HBDate AS DATE)
    UNION ALL
    SELECT 1, e.HDate, e.HBillNo, e.摘要, ROUND(SUM(e.应收), 2), ROUND(SUM(e.实收), 2)
    FROM h_v_Xs_ShouldIncomeEntry e
    WHERE e.HCusID=HCusID AND e.HCurID=HCurID AND e.HEmpID=HEmpID
      AND e.HDate >= CAST(HBDate AS DATE) AND e.HDate <= CAST(HEDate AS DATE)
    GROUP BY e.HDate, e.HBillNo, e.摘要
    HAVING SUM(e.应收) <> 0 OR SUM(e.实收) <> 0) x
  ORDER BY 序, 日期, 单据号;
END$$

-- 应收款报表2（K3 客户代码）：按会计期间（Gy_Period）计客户的期初余额、本期应收与收款、本年累计、期末余额
DROP PROCEDURE IF EXISTS h_p_Xs_ContactBal2_K3$$
CREATE PROCEDURE h_p_Xs_ContactBal2_K3(IN HYear INT, IN HPeriod INT, IN HBCus VARCHAR(50), IN HECus VARCHAR(50))
BEGIN
  DECLARE dYearBegin DATE;
  DECLARE dBegin DATE;
  DECLARE dEnd DATE;
  SELECT MIN(HBeginDate) INTO dYearBegin FROM Gy_Period WHERE Gy_Period.HYear=HYear;
  SELECT HBeginDate, HEndDate INTO dBegin, dEnd FROM Gy_Period WHERE Gy_Period.HYear=HYear AND Gy_Period.HPeriod=HPeriod;
  SELECT c.HNumber AS 客户代码, c.HName AS 客户,
    ROUND(SUM(CASE WHEN e.HDate < dBegin THEN e.应收 - e.实收 ELSE 0 END), 2) AS 期初余额,
    ROUND(SUM(CASE WHEN e.HDate >= dBegin THEN e.应收 ELSE 0 END), 2) AS 本期应收,
    ROUND(SUM(CASE WHEN e.HDate >= dBegin THEN e.实收 ELSE 0 END), 2) AS 本期收款,
    ROUND(SUM(CASE WHEN e.HDate >= dYearBegin THEN e.应收 ELSE 0 END), 2) AS 本年累计应收,
    ROUND(SUM(CASE WHEN e.HDate >= dYearBegin THEN e.实收 ELSE 0 END), 2) AS 本年累计收款,
    ROUND(SUM(e.应收 - e.实收), 2) AS 期末余额
  FROM h_v_Xs_ShouldIncomeEntry e JOIN Gy_Customer c ON c.HItemID=e.HCusID
  WHERE e.HDate <= dEnd AND h_f_Xs_InRange(c.HNumber, HBCus, HECus)
  GROUP BY c.HNumber, c.HName
  ORDER BY c.HNumber;
END$$

-- 客户销售统计表：仓库销售出库按客户统计数量、金额；分类汇总时按 HSumType 再分物料（物料+班组）或仓库
DROP PROCEDURE IF EXISTS h_p_Xs_CusSeReport$$
CREATE PROCEDURE h_p_Xs_CusSeReport(IN HBDate VARCHAR(30), IN HEDate VARCHAR(30), IN HBMater VARCHAR(50), IN HEMater VARCHAR(50),
  IN HBCus VARCHAR(50), IN HECus VARCHAR(50), IN HType INT, IN HSumFlag INT, IN HSumType VARCHAR(50))
BEGIN
  SELECT c.HNumber AS 客户代码, c.HName AS 客户,
    CASE WHEN HSumFlag=0 THEN '' WHEN HSumType='仓库' THEN IFNULL(w.HName,'') ELSE m.HNumber END AS 分类代码,
    CASE WHEN HSumFlag=0 THEN '' WHEN HSumType='仓库' THEN '' ELSE m.HName END AS 分类名称,
    ROUND(SUM(s.HQty), 4) AS 数量, ROUND(SUM(s.HMoney), 2) AS 金额, COUNT(DISTINCT a.HInterID) AS 单据数
  FROM Kf_SellOutBillMain a JOIN Kf_SellOutBillSub s ON s.HInterID=a.HInterID
    JOIN Gy_Customer c ON c.HItemID=a.HCusID JOIN Gy_Material m ON m.HItemID=s.HMaterID LEFT JOIN Gy_Warehouse w ON w.HItemID=a.HWHID
  WHERE a.HDate >= CAST(HBDate AS DATE) AND a.HDate <= CAST(HEDate AS DATE)
    AND h_f_Xs_InRange(m.HNumber, HBMater, HEMater) AND h_f_Xs_InRange(c.HNumber, HBCus, HECus)
  GROUP BY c.HNumber, c.HName, 分类代码, 分类名称
  ORDER BY c.HNumber, 分类代码;
END$$

-- 销售明细表：日期内仓库销售出库的每一行（客户范围在物料范围之前）
DROP PROCEDURE IF EXISTS h_p_Xs_XsDetailReport$$
CREATE PROCEDURE h_p_Xs_XsDetailReport(IN HBDate VARCHAR(30), IN HEDate VARCHAR(30), IN HBCus VARCHAR(50), IN HECus VARCHAR(50),
  IN HBMater VARCHAR(50), IN HEMater VARCHAR(50))
BEGIN
  SELECT a.HDate AS 日期, a.HBillNo AS 单据号, c.HNumber AS 客户代码, c.HName AS 客户, IFNULL(p.HName,'') AS 业务员,
    IFNULL(d.HName,'') AS 部门, m.HNumber AS 产品代码, m.HName AS 产品名称, m.HModel AS 规格型号, IFNULL(u.HName,'') AS 单位,
    s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HSeOrderBillNo AS 销售订单号
  FROM Kf_SellOutBillMain a JOIN Kf_SellOutBillSub s ON s.HInterID=a.HInterID
    JOIN Gy_Customer c ON c.HItemID=a.HCusID JOIN Gy_Material m ON m.HItemID=s.HMaterID
    LEFT JOIN Gy_Employee p ON p.HItemID=a.HEmpID LEFT JOIN Gy_Department d ON d.HItemID=a.HDeptID LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID
  WHERE a.HDate >= CAST(HBDate AS DATE) AND a.HDate <= CAST(HEDate AS DATE)
    AND h_f_Xs_InRange(c.HNumber, HBCus, HECus) AND h_f_Xs_InRange(m.HNumber, HBMater, HEMater)
  ORDER BY a.HDate, a.HBillNo, s.HEntryID;
END$$

-- 退货管理进度跟踪表：日期内退货通知单的每一行（物料、批次=退货通知单号），
-- 及其后续单据是否已有（Y/N）：客诉记录、处理、判定，返工任务，待检入库，客退出库，调入车间（151869），返修入库（151870）
DROP PROCEDURE IF EXISTS h_p_Xs_CusMaterOutReport$$
CREATE PROCEDURE h_p_Xs_CusMaterOutReport(IN HBDate VARCHAR(30), IN HEDate VARCHAR(30), IN HBMater VARCHAR(50), IN HEMater VARCHAR(50),
  IN HBCus VARCHAR(50), IN HECus VARCHAR(50), IN HBillNo VARCHAR(50))
BEGIN
  SELECT s.HMaterID, a.HBillNo AS 单据号, a.HDate AS 日期, c.HNumber AS 客户代码, c.HName AS 客户,
    m.HNumber AS 物料代码, m.HName AS 物料名称, m.HModel AS 规格型号, s.HQty AS 退货数量,
    IF(EXISTS(SELECT 1 FROM Crm_CusAppealBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo),'Y','N') AS 客诉记录,
    IF(EXISTS(SELECT 1 FROM Crm_CusAppealDisposeBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo),'Y','N') AS 客诉处理,
    IF(EXISTS(SELECT 1 FROM Crm_CusAppealResultBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo),'Y','N') AS 客诉判定,
    IF(EXISTS(SELECT 1 FROM Sc_RepairICMOBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo),'Y','N') AS 返工任务,
    IF(EXISTS(SELECT 1 FROM Kf_ProductInBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo),'Y','N') AS 待检入库,
    IF(EXISTS(SELECT 1 FROM Kf_SellOutBillSub x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo),'Y','N') AS 客退出库,
    IF(EXISTS(SELECT 1 FROM Kf_MoveStockBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo AND x.HSCWhID=151869),'Y','N') AS 调入车间,
    IF(EXISTS(SELECT 1 FROM Kf_MoveStockBill x WHERE x.HMaterID=s.HMaterID AND x.HBatchNo=a.HBillNo AND x.HWhID=151870),'Y','N') AS 返修入库
  FROM Xs_SeOutStockBackBillMain a JOIN Xs_SeOutStockBackBillSub s ON s.HInterID=a.HInterID
    JOIN Gy_Customer c ON c.HItemID=a.HCusID JOIN Gy_Material m ON m.HItemID=s.HMaterID
  WHERE a.HDeleteMan='' AND a.HDate >= CAST(HBDate AS DATE) AND a.HDate <= CAST(HEDate AS DATE)
    AND h_f_Xs_InRange(m.HNumber, HBMater, HEMater) AND h_f_Xs_InRange(c.HNumber, HBCus, HECus)
    AND (HBillNo = '' OR a.HBillNo LIKE CONCAT('%', HBillNo, '%'))
  ORDER BY a.HDate, a.HBillNo, s.HEntryID;
END$$
DELIMITER ;

-- ===== 起始数据：应收（发票、专用发票、收款单）、销售出库，与退货跟踪（退货通知单及其后续单据），单据号以 QC 开头 =====
DELETE s FROM Xs_InvoiceBillSub s JOIN Xs_InvoiceBillMain m ON m.HInterID=s.HInterID WHERE m.HBillNo LIKE 'QCFP%';
DELETE FROM Xs_InvoiceBillMain WHERE HBillNo LIKE 'QCFP%';
INSERT INTO Xs_InvoiceBillMain (HBillNo,HDate,HYear,HPeriod,HMaker,HChecker,HCusID,HDeptID,HEmpID,HCurID,HExRate,HSSID)
  VALUES ('QCFP0001','2026-10-20',2026,10,'admin','admin',1,1,1,1,1,2);
INSERT INTO Xs_InvoiceBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney,HTaxRate,HTaxMoney,HlineTotal)
  VALUES (LAST_INSERT_ID(),1,1,1,10,120,1200,13,156,1356),(LAST_INSERT_ID(),2,3,1,100,15,1500,13,195,1695);
INSERT INTO Xs_InvoiceBillMain (HBillNo,HDate,HYear,HPeriod,HMaker,HChecker,HCusID,HDeptID,HEmpID,HCurID,HExRate,HSSID,HRedBlueFlag)
  VALUES ('QCFP0002','2026-12-01',2026,12,'admin','admin',1,1,1,1,1,2,1);
INSERT INTO Xs_InvoiceBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney,HTaxRate,HTaxMoney,HlineTotal)
  VALUES (LAST_INSERT_ID(),1,3,1,-10,15,-150,13,-19.5,-169.5);
DELETE s FROM Xs_InvoiceSpecBillSub s JOIN Xs_InvoiceSpecBillMain m ON m.HInterID=s.HInterID WHERE m.HBillNo LIKE 'QCZP%';
DELETE FROM Xs_InvoiceSpecBillMain WHERE HBillNo LIKE 'QCZP%';
INSERT INTO Xs_InvoiceSpecBillMain (HBillNo,HDate,HYear,HPeriod,HMaker,HChecker,HCusID,HDeptID,HEmpID,HCurID,HExRate,HSSID)
  VALUES ('QCZP0001','2026-11-25',2026,11,'admin','admin',2,1,2,1,1,2);
INSERT INTO Xs_InvoiceSpecBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney,HTaxRate,HTaxMoney,HlineTotal)
  VALUES (LAST_INSERT_ID(),1,2,1,5,260,1300,13,169,1469);
INSERT INTO Cw_ReceiveBill (HBillNo,HDate,HCusID,HEmpID,HCurID,HMoney,HRemark) VALUES
  ('QCSK0001','2026-11-15',1,1,1,1000,'电汇'),('QCSK0002','2026-12-05',2,2,1,1469,'承兑汇票');

DELETE s FROM Xs_SeOutStockBackBillSub s JOIN Xs_SeOutStockBackBillMain m ON m.HInterID=s.HInterID WHERE m.HBillNo LIKE 'QCTH%';
DELETE FROM Xs_SeOutStockBackBillMain WHERE HBillNo LIKE 'QCTH%';
INSERT INTO Xs_SeOutStockBackBillMain (HBillNo,HDate,HYear,HPeriod,HMaker,HCusID,HDeptID,HEmpID,HCurID,HExRate,HWHID)
  VALUES ('QCTH0001','2026-11-28',2026,11,'admin',1,1,1,1,1,2);
INSERT INTO Xs_SeOutStockBackBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney,HWHID)
  VALUES (LAST_INSERT_ID(),1,1,1,2,120,240,2),(LAST_INSERT_ID(),2,3,1,5,15,75,2);
INSERT INTO Crm_CusAppealBill VALUES (1,1,'QCKS0001','2026-11-29',1,1,'QCTH0001',2,'球阀内漏'),(1,2,'QCKS0001','2026-11-29',1,3,'QCTH0001',5,'弯头锈蚀');
INSERT INTO Crm_CusAppealDisposeBill VALUES (1,1,'QCCL0001','2026-11-30',1,1,'QCTH0001',2,'返工更换密封');
INSERT INTO Crm_CusAppealResultBill VALUES (1,1,'QCPD0001','2026-12-01',1,1,'QCTH0001',2,'质量问题，厂方责任');
INSERT INTO Sc_RepairICMOBill VALUES (1,1,'QCFG0001','2026-12-02',2,1,'QCTH0001',2,'');
INSERT INTO Kf_ProductInBill VALUES (1,1,'QCRK0001','2026-12-03',2,1,'QCTH0001',2,'待检');
DELETE FROM Kf_SellOutBillSub WHERE HInterID IN (1701,1702);
DELETE FROM Kf_SellOutBillMain WHERE HInterID IN (1701,1702);
INSERT INTO Kf_SellOutBillMain VALUES (1701,'QCCK0001','2026-11-20',2026,11,2,1,2,1,'admin',''),(1702,'QCCK0002','2026-12-03',2026,12,1,1,1,2,'admin','客退出库');
INSERT INTO Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney,HBatchNo) VALUES
  (1701,1,2,1,4,260,1040,''),(1701,2,4,2,10,88,880,''),(1702,1,1,1,-2,120,-240,'QCTH0001');
INSERT INTO Kf_MoveStockBill VALUES (1,1,'QCDB0001','2026-12-02',151869,2,1,'QCTH0001',2,'退货仓调入返修车间'),
  (2,1,'QCDB0002','2026-12-04',151869,151870,1,'QCTH0001',2,'返修完工入返修仓');
