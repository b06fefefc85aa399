-- 销售订单（单据类型 1401）：列表、查询、源单视图，执行情况报表；生产模块的分拣单（3708）作源单
-- 可重复执行

-- 销售订单列表：每个订单行一行；发货数量 = 以该行为源的发货通知单数量之和
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1401' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HName,'') AS 业务员,
  m.HMangerID, IFNULL(g.HName,'') AS 主管, m.HCurID, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率,
  m.HSSID, IFNULL(ss.HName,'') AS 结算方式, m.HSellSID, IFNULL(sl.HName,'') AS 销售方式,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  '' AS 附加属性, '' AS 颜色,
  s.HUnitID, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率, s.HTaxMoney AS 税额,
  s.HlineTotal AS 价税合计, s.HlineTotalBB AS 本位币价税合计, s.HDate AS 交货日期,
  IFNULL((SELECT SUM(o.HQty) FROM Xs_SeOutStockBillSub o WHERE o.HSeOrderInterID=s.HInterID AND o.HSeOrderEntryID=s.HEntryID),0) AS 发货数量,
  s.HRemark AS 表体备注, s.HSourceBillNo AS 源单号, s.HSourceBillType AS 源单类型,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOrderBillMain m
JOIN Xs_SeOrderBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_SellStyle sl ON sl.HItemID=m.HSellSID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

-- 销售订单查询：表头每张单据一行（hsubid=0），单据金额 = 各行价税合计之和
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillQuery AS
SELECT m.HInterID AS hmainid, 0 AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期,
  IFNULL(c.HName,'') AS 客户, IFNULL(d.HName,'') AS 部门, IFNULL(e.HName,'') AS 业务员, IFNULL(g.HName,'') AS 主管,
  IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, IFNULL(ss.HName,'') AS 结算方式, IFNULL(sl.HName,'') AS 销售方式,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 备注,
  IFNULL((SELECT SUM(s.HlineTotal) FROM Xs_SeOrderBillSub s WHERE s.HInterID=m.HInterID),0) AS 单据金额,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOrderBillMain m
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_SellStyle sl ON sl.HItemID=m.HSellSID;

-- 销售订单查询的明细：每个订单行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillQuerySub AS
SELECT s.HInterID AS hmainid, s.HEntryID AS hsubid, s.HMaterID AS hmaterid,
  IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  IFNULL(u.HName,'') AS 计量单位, s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率,
  s.HTaxMoney AS 税额, s.HlineTotal AS 价税合计, s.HlineTotalBB AS 本位币价税合计, s.HDate AS 交货日期,
  IFNULL((SELECT SUM(o.HQty) FROM Xs_SeOutStockBillSub o WHERE o.HSeOrderInterID=s.HInterID AND o.HSeOrderEntryID=s.HEntryID),0) AS 发货数量,
  s.HRemark AS 备注
FROM Xs_SeOrderBillSub s
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

-- 生产模块的分拣单（单据类型 3708），由生产模块写入；此处只作销售订单的源单
DROP TABLE IF EXISTS Sc_ICMOSortBill;
CREATE TABLE Sc_ICMOSortBill (
  HInterID BIGINT NOT NULL, HEntryID INT NOT NULL, HBillNo VARCHAR(50) NOT NULL, HDate DATE NOT NULL,
  HDeptID BIGINT NOT NULL DEFAULT 0, HMaterID BIGINT NOT NULL, HUnitID BIGINT NOT NULL,
  HQty DOUBLE NOT NULL, HPrice DOUBLE NOT NULL DEFAULT 0, HTaxRate DOUBLE NOT NULL DEFAULT 0, HExRate DOUBLE NOT NULL DEFAULT 1,
  HDeliveryDate DATE NULL,
  PRIMARY KEY (HInterID, HEntryID));
INSERT INTO Sc_ICMOSortBill VALUES
(1,1,'SCFJ000001','2026-12-01',1,1,1,10,120,13,1,'2026-12-20'),
(1,2,'SCFJ000001','2026-12-01',1,2,1,5,80,13,1,'2026-12-25'),
(2,1,'SCFJ000002','2026-12-05',2,3,1,20,45.5,13,1,'2027-01-10');

-- 分拣单源单视图：每行一条，金额按单价、数量、税率算出
CREATE OR REPLACE VIEW h_v_Sc_ICMOSortBillList_Source AS
SELECT b.HInterID AS hmainid, b.HEntryID AS hsubid, '3708' AS hbilltype, b.HBillNo AS 单据号, b.HDate AS 日期,
  b.HDeptID, IFNULL(d.HName,'') AS 部门名称,
  b.HMaterID, IFNULL(t.HNumber,'') AS 产品代码, IFNULL(t.HName,'') AS 产品名称, IFNULL(t.HModel,'') AS 产品规格,
  b.HUnitID, IFNULL(u.HNumber,'') AS 单位代码, IFNULL(u.HName,'') AS 单位名称,
  b.HQty AS 数量, b.HPrice AS 原币单价, ROUND(b.HPrice*b.HQty,2) AS 原币金额, b.HTaxRate AS 税率,
  ROUND(ROUND(b.HPrice*b.HQty,2)*b.HTaxRate/100,2) AS 税额,
  ROUND(b.HPrice*b.HQty,2)+ROUND(ROUND(b.HPrice*b.HQty,2)*b.HTaxRate/100,2) AS 价税合计,
  ROUND((ROUND(b.HPrice*b.HQty,2)+ROUND(ROUND(b.HPrice*b.HQty,2)*b.HTaxRate/100,2))*b.HExRate,2) AS 本位币价税合计,
  b.HDeliveryDate AS 交货日期
FROM Sc_ICMOSortBill b
LEFT JOIN Gy_Department d ON d.HItemID=b.HDeptID
LEFT JOIN Gy_Material t ON t.HItemID=b.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=b.HUnitID;

-- 销售任务单执行情况：每个未作废订单行的订货数量、金额与已发货、已出库、已开票及未完成数量
-- 参数：日期起止，物料、客户、业务员、币别、部门、结算方式的代码范围（空为不限），末一参数调用方固定传 3（不用）
DROP PROCEDURE IF EXISTS h_p_Xs_SeOrderReport;
DELIMITER //
CREATE PROCEDURE h_p_Xs_SeOrderReport(
  IN HBDate DATE, IN HEDate DATE, IN HBMater VARCHAR(50), IN HEMater VARCHAR(50), IN HBCus VARCHAR(50), IN HECus VARCHAR(50),
  IN HBEmp VARCHAR(50), IN HEEmp VARCHAR(50), IN HBCur VARCHAR(50), IN HECur VARCHAR(50), IN HBDept VARCHAR(50), IN HEDept VARCHAR(50),
  IN HBSSty VARCHAR(50), IN HESSty VARCHAR(50), IN HFlag INT)
BEGIN
  SELECT x.*, x.订货数量-x.发货数量 AS 未发货数量, x.订货数量-x.出库数量 AS 未出库数量, x.订货数量-x.开票数量 AS 未开票数量,
    x.价税合计-x.开票金额 AS 未开票金额
  FROM (
    SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期,
      IFNULL(c.HName,'') AS 客户, IFNULL(e.HName,'') AS 业务员, IFNULL(d.HName,'') AS 部门, IFNULL(r.HName,'') AS 币别,
      IFNULL(ss.HName,'') AS 结算方式, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
      IFNULL(u.HName,'') AS 计量单位, s.HDate AS 交货日期, s.HQty AS 订货数量, s.HPrice AS 单价, s.HlineTotal AS 价税合计,
      IFNULL((SELECT SUM(o.HQty) FROM Xs_SeOutStockBillSub o WHERE o.HSeOrderInterID=s.HInterID AND o.HSeOrderEntryID=s.HEntryID),0) AS 发货数量,
      IFNULL((SELECT SUM(k.HQty) FROM Kf_SellOutBillSub k WHERE k.HSeOrderInterID=s.HInterID AND k.HSeOrderEntryID=s.HEntryID),0) AS 出库数量,
      IFNULL((SELECT SUM(k.HMoney) FROM Kf_SellOutBillSub k WHERE k.HSeOrderInterID=s.HInterID AND k.HSeOrderEntryID=s.HEntryID),0) AS 出库金额,
      IFNULL((SELECT SUM(i.HQty) FROM Xs_InvoiceBillSub i WHERE i.HSeOrderInterID=s.HInterID AND i.HSeOrderEntryID=s.HEntryID),0)
        + IFNULL((SELECT SUM(i.HQty) FROM Xs_InvoiceSpecBillSub i WHERE i.HSeOrderInterID=s.HInterID AND i.HSeOrderEntryID=s.HEntryID),0) AS 开票数量,
      IFNULL((SELECT SUM(i.HlineTotal) FROM Xs_InvoiceBillSub i WHERE i.HSeOrderInterID=s.HInterID AND i.HSeOrderEntryID=s.HEntryID),0)
        + IFNULL((SELECT SUM(i.HlineTotal) FROM Xs_InvoiceSpecBillSub i WHERE i.HSeOrderInterID=s.HInterID AND i.HSeOrderEntryID=s.HEntryID),0) AS 开票金额
    FROM Xs_SeOrderBillMain m
    JOIN Xs_SeOrderBillSub s ON s.HInterID=m.HInterID
    LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
    LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
    LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
    LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
    LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
    LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
    LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID
    WHERE m.HDeleteMan='' AND m.HDate BETWEEN HBDate AND HEDate
      AND (HBMater='' OR IFNULL(t.HNumber,'')>=HBMater) AND (HEMater='' OR IFNULL(t.HNumber,'')<=HEMater)
      AND (HBCus='' OR IFNULL(c.HNumber,'')>=HBCus) AND (HECus='' OR IFNULL(c.HNumber,'')<=HECus)
      AND (HBEmp='' OR IFNULL(e.HNumber,'')>=HBEmp) AND (HEEmp='' OR IFNULL(e.HNumber,'')<=HEEmp)
      AND (HBCur='' OR IFNULL(r.HNumber,'')>=HBCur) AND (HECur='' OR IFNULL(r.HNumber,'')<=HECur)
      AND (HBDept='' OR IFNULL(d.HNumber,'')>=HBDept) AND (HEDept='' OR IFNULL(d.HNumber,'')<=HEDept)
      AND (HBSSty='' OR IFNULL(ss.HNumber,'')>=HBSSty) AND (HESSty='' OR IFNULL(ss.HNumber,'')<=HESSty)
  ) x
  ORDER BY x.单据号, x.hsubid;
END //
DELIMITER ;
