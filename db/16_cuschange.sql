-- 客户状态变更单（1409）、客户信用额度申请单（1413）、月度人均产值表（1414）：列表视图、人均产值过程与其起始数据
-- 可重复执行

-- 客户状态变更列表：每个表体行一行（无表体的单据一行，hsubid=0）；列表打印以 HMaterID 为关键列，本单据无物料，取 0
CREATE OR REPLACE VIEW h_v_Xs_CusStatusChangeBillList AS
SELECT m.HInterID AS hmainid, '1409' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HName,'') AS 业务员,
  m.HOldStatus AS 原状态, m.HNewStatus AS 新状态, m.HReason AS 变更原因, m.HRemark AS 表头备注,
  IFNULL(s.HEntryID,0) AS hsubid, 0 AS HMaterID, IFNULL(s.HRemark,'') AS 表体备注,
  IFNULL(s.HSourceBillNo,'') AS 源单单号, IFNULL(s.HSourceBillType,'') AS 源单类型,
  IFNULL(s.HRelationQty,0) AS 关联数量, IFNULL(s.HRelationMoney,0) AS 关联金额,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_CusStatusChangeBillMain m
LEFT JOIN Xs_CusStatusChangeBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID;

-- 客户信用额度申请单列表：单据无表体，每张单据一行（hsubid=0）；HMaterID 同上取 0
CREATE OR REPLACE VIEW h_v_Xs_CusRatingChangeBillList AS
SELECT m.HInterID AS hmainid, '1413' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 申请部门, m.HEmpID, IFNULL(e.HName,'') AS 申请人,
  m.HOldRating AS 原额度, m.HNewRating AS 新额度, m.HReason AS 申请原因,
  m.HFinanceCheck AS 财务审批, m.HFinanceCheckStatus AS 财务审批状态,
  m.HGeneralManager AS 最终审批, m.HGeneralManagerStatus AS 最终审批状态,
  0 AS hsubid, 0 AS HMaterID,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_CusRatingChangeBillMain m
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID;

-- 月度人均产值表列表：每个产值项目行一行，列名与单据表体的列标题相同
CREATE OR REPLACE VIEW h_v_Xs_MonthAvgValueBillList AS
SELECT m.HInterID AS hmainid, '1414' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HYear AS 会计年, m.HPeriod AS 会计月, m.HQty AS 管理人数, m.HRate AS 比率,
  m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  IFNULL(s.HEntryID,0) AS hsubid, IFNULL(s.HValueID,0) AS HValueID, IFNULL(v.HName,'') AS 产值项目,
  IFNULL(s.HSumValue,0) AS 总产值, IFNULL(s.HQty_JJG,0) AS 机加工人数, IFNULL(s.HQty_ZP,0) AS 装配人数,
  IFNULL(s.HQty_CJJS,0) AS 车间计时人数, IFNULL(s.HQty_ZZYB,0) AS 制造一部人数, IFNULL(s.HQty_ZZSB,0) AS 制造三部人数,
  IFNULL(s.HQty_BMCL,0) AS 表面处理车间人数, IFNULL(s.HQty_CK,0) AS 仓库人数, IFNULL(s.HQty_JH,0) AS 计划人数,
  IFNULL(s.HQty_JY,0) AS 检验人数, IFNULL(s.HQty_JS,0) AS 技术人员人数, IFNULL(s.HQty_GY,0) AS 工艺人员人数,
  IFNULL(s.HlineTotal,0) AS 小计人数, IFNULL(s.HAvgValue,0) AS 月人均产值, IFNULL(s.HQty_GLFT,0) AS 管理分摊人数,
  IFNULL(s.HSumTotal,0) AS 合计人数, IFNULL(s.HAvgValue2,0) AS 月人均产值2, IFNULL(s.HRemark,'') AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_MonthAvgValueBillMain m
LEFT JOIN Xs_MonthAvgValueBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Value v ON v.HItemID=s.HValueID;

-- 生产车间（产值项目 Gy_Value 即各车间，部门名与项目名相同）及其人员，供月度人均产值表计人数
DELETE FROM Gy_Employee WHERE HItemID BETWEEN 4101 AND 4199;
DELETE FROM Gy_Department WHERE HItemID BETWEEN 41 AND 49;
INSERT INTO Gy_Department VALUES (41,'41','机加工'),(42,'42','装配'),(43,'43','制造一部'),(44,'44','制造三部');
INSERT INTO Gy_Employee VALUES (4101,'4101','赵机工',41),(4102,'4102','钱机工',41),(4103,'4103','孙机工',41),
  (4104,'4104','李装配',42),(4105,'4105','周装配',42),(4106,'4106','吴一部',43),(4107,'4107','郑一部',43),(4108,'4108','冯三部',44);

-- 月度人均产值：会计年 Y、期间 P（Gy_Period）内未作废的销售订单（h_v_Xs_SeOrderBillList），
-- 按订单部门归入同名的产值项目（Gy_Value.HName，即 产品 列）：产值 = 本位币不含税金额（金额×汇率，汇率为 0 时按 1）之和；
-- 人数 = 与该项目同名车间部门的人员数，记在该车间的列（机加工、装配、制造一部、制造三部）下，其余车间列为 0
DROP PROCEDURE IF EXISTS h_p_Xs_GetMonthAvgValue;
DELIMITER //
CREATE PROCEDURE h_p_Xs_GetMonthAvgValue(IN Y INT, IN P INT)
BEGIN
  SELECT v.HItemID, v.HName AS 产品,
    ROUND(IFNULL((SELECT SUM(o.金额*CASE WHEN o.汇率>0 THEN o.汇率 ELSE 1 END)
      FROM h_v_Xs_SeOrderBillList o
      JOIN Gy_Period p ON o.日期 BETWEEN p.HBeginDate AND p.HEndDate AND p.HYear=Y AND p.HPeriod=P
      WHERE o.作废状态='' AND o.部门=v.HName),0),2) AS 产值,
    CASE WHEN v.HName='机加工' THEN IFNULL(w.人数,0) ELSE 0 END AS 机加工,
    CASE WHEN v.HName='装配' THEN IFNULL(w.人数,0) ELSE 0 END AS 装配,
    CASE WHEN v.HName='制造一部' THEN IFNULL(w.人数,0) ELSE 0 END AS 制造一部,
    CASE WHEN v.HName='制造三部' THEN IFNULL(w.人数,0) ELSE 0 END AS 制造三部
  FROM Gy_Value v
  LEFT JOIN (SELECT d.HName, COUNT(*) AS 人数 FROM Gy_Employee e JOIN Gy_Department d ON d.HItemID=e.HDeptID GROUP BY d.HName) w
    ON w.HName=v.HName
  ORDER BY v.HNumber;
END //
DELIMITER ;
