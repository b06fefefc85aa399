-- 销售订单（单据类型 1401）：列表、查询、源单视图，执行情况报表；生产模块的分拣单（3708）作源单
-- 可重复执行

-- 销售订单列表：每个订单行一行；发货数量 = 以该行为源的未作废发货通知单数量之和。查询视图与执行情况报表也由此取数
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1401' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HNumber,'') AS 部门代码, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HNumber,'') AS 业务员代码, IFNULL(e.HName,'') AS 业务员,
  m.HMangerID, IFNULL(g.HName,'') AS 主管, m.HCurID, IFNULL(r.HNumber,'') AS 币别代码, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率,
  m.HSSID, IFNULL(ss.HNumber,'') AS 结算方式代码, IFNULL(ss.HName,'') AS 结算方式, m.HSellSID, IFNULL(sl.HName,'') AS 销售方式,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  '' AS 附加属性, '' AS 颜色,
  s.HUnitID, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率, s.HTaxMoney AS 税额,
  s.HlineTotal AS 价税合计, s.HlineTotalBB AS 本位币价税合计, s.HDate AS 交货日期,
  IFNULL((SELECT SUM(o.HQty) FROM Xs_SeOutStockBillSub o JOIN Xs_SeOutStockBillMain om ON om.HInterID=o.HInterID
    WHERE o.HSeOrderInterID=s.HInterID AND o.HSeOrderEntryID=s.HEntryID AND om.HDeleteMan=''),0) AS 发货数量,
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

-- 销售订单查询：每张单据一行（hsubid=0），单据金额 = 各行价税合计之和
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillQuery AS
SELECT hmainid, 0 AS hsubid, MAX(单据号) AS 单据号, MAX(日期) AS 日期, MAX(客户) AS 客户, MAX(部门) AS 部门, MAX(业务员) AS 业务员,
  MAX(主管) AS 主管, MAX(币别) AS 币别, MAX(汇率) AS 汇率, MAX(结算方式) AS 结算方式, MAX(销售方式) AS 销售方式,
  MAX(交货地址) AS 交货地址, MAX(摘要) AS 摘要, MAX(内部单号) AS 内部单号, MAX(表头备注) AS 备注, SUM(价税合计) AS 单据金额,
  MAX(制单人) AS 制单人, MAX(制单日期) AS 制单日期, MAX(审核人) AS 审核人, MAX(审核日期) AS 审核日期,
  MAX(关闭人) AS 关闭人, MAX(关闭日期) AS 关闭日期, MAX(作废人) AS 作废人, MAX(作废日期) AS 作废日期,
  MAX(审核状态) AS 审核状态, MAX(关闭状态) AS 关闭状态, MAX(作废状态) AS 作废状态
FROM h_v_Xs_SeOrderBillList
GROUP BY hmainid;

-- 销售订单查询的明细：每个订单行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillQuerySub AS
SELECT hmainid, hsubid, hmaterid, 物料代码, 物料名称, 规格型号, 计量单位, 数量, 单价, 金额, 税率, 税额, 价税合计, 本位币价税合计,
  交货日期, 发货数量, 表体备注 AS 备注
FROM h_v_Xs_SeOrderBillList;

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
    SELECT v.hmainid, v.hsubid, v.单据号, v.日期, v.客户, v.业务员, v.部门, v.币别, v.结算方式, v.物料代码, v.物料名称, v.规格型号,
      v.计量单位, v.交货日期, v.数量 AS 订货数量, v.单价, v.价税合计, v.发货数量,
      IFNULL((SELECT SUM(k.HQty) FROM Kf_SellOutBillSub k WHERE k.HSeOrderInterID=v.hmainid AND k.HSeOrderEntryID=v.hsubid),0) AS 出库数量,
      IFNULL((SELECT SUM(k.HMoney) FROM Kf_SellOutBillSub k WHERE k.HSeOrderInterID=v.hmainid AND k.HSeOrderEntryID=v.hsubid),0) AS 出库金额,
      IFNULL((SELECT SUM(i.HQty) FROM Xs_InvoiceBillSub i WHERE i.HSeOrderInterID=v.hmainid AND i.HSeOrderEntryID=v.hsubid),0)
        + IFNULL((SELECT SUM(i.HQty) FROM Xs_InvoiceSpecBillSub i WHERE i.HSeOrderInterID=v.hmainid AND i.HSeOrderEntryID=v.hsubid),0) AS 开票数量,
      IFNULL((SELECT SUM(i.HlineTotal) FROM Xs_InvoiceBillSub i WHERE i.HSeOrderInterID=v.hmainid AND i.HSeOrderEntryID=v.hsubid),0)
        + IFNULL((SELECT SUM(i.HlineTotal) FROM Xs_InvoiceSpecBillSub i WHERE i.HSeOrderInterID=v.hmainid AND i.HSeOrderEntryID=v.hsubid),0) AS 开票金额
    FROM h_v_Xs_SeOrderBillList v
    WHERE v.作废人='' AND v.日期 BETWEEN HBDate AND HEDate
      AND (HBMater='' OR v.物料代码>=HBMater) AND (HEMater='' OR v.物料代码<=HEMater)
      AND (HBCus='' OR v.客户代码>=HBCus) AND (HECus='' OR v.客户代码<=HECus)
      AND (HBEmp='' OR v.业务员代码>=HBEmp) AND (HEEmp='' OR v.业务员代码<=HEEmp)
      AND (HBCur='' OR v.币别代码>=HBCur) AND (HECur='' OR v.币别代码<=HECur)
      AND (HBDept='' OR v.部门代码>=HBDept) AND (HEDept='' OR v.部门代码<=HEDept)
      AND (HBSSty='' OR v.结算方式代码>=HBSSty) AND (HESSty='' OR v.结算方式代码<=HESSty)
  ) x
  ORDER BY x.单据号, x.hsubid;
END //
DELIMITER ;
