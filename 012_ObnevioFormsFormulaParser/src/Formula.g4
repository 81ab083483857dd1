/*
 * Grammar of calculated-field formulas. The build generates FormulaLexer and FormulaParser from it
 * (Antlr4.CodeGenerator, C# target, visitor on); the shipped IFormulaVisitor, FormulaBaseVisitor,
 * IFormulaListener and FormulaBaseListener stand in place of the generated copies.
 * Operator precedence, loosest first: AND/OR, comparisons, + - (or &), * / % \, ^, unary - + !.
 */
grammar Formula;

formula : expr EOF ;

expr : andOrExpr ;

andOrExpr : e+=boolExpr (op+=(AND | OR) e+=boolExpr)* ;

boolExpr : e+=addExpr (op+=(GT | GTE | LT | LTE | EQ | NEQ) e+=addExpr)* ;

addExpr
    : e+=multExpr (op+=(PLUS | MINUS) e+=multExpr)*    # AddSub
    | e+=multExpr (AMP e+=multExpr)+                   # StringExpr
    ;

multExpr : e+=exponentExpr (op+=(MULT | DIV | MOD | IDIV) e+=exponentExpr)* ;

exponentExpr
    : exponentExpr POW unaryExpr    # Exponent
    | unaryExpr                     # UnaryExpression
    ;

unaryExpr
    : MINUS operand    # Minus
    | PLUS operand     # Plus
    | NOT operand      # Not
    | operand          # OperandExpression
    ;

operand
    : literal                                          # LiteralExpression
    | funcExpr                                         # FunctionExpression
    | DCVAL                                            # DoubleComplex
    | CVAL                                             # Collection
    | VAR                                              # Variable
    | ATTR                                             # Attribute
    | FIELD                                            # Field
    | LPAREN andOrExpr RPAREN                          # Parens
    | LBRACE (e+=andOrExpr (COMMA e+=andOrExpr)*)? RBRACE # Array
    ;

literal
    : NUM     # Number
    | STR     # String
    | BOOL    # Boolean
    ;

// FUNC holds the name and its opening parenthesis; an empty argument is an optionalParam without andOrExpr.
funcExpr : FUNC (RPAREN | e+=optionalParam (COMMA e+=optionalParam)* RPAREN) # Function ;

optionalParam : andOrExpr? ;

AND : [Aa] [Nn] [Dd] ;
OR : [Oo] [Rr] ;
BOOL : [Tt] [Rr] [Uu] [Ee] | [Ff] [Aa] [Ll] [Ss] [Ee] ;

GTE : '>=' ;
LTE : '<=' ;
NEQ : '<>' ;
GT : '>' ;
LT : '<' ;
EQ : '=' ;

PLUS : '+' ;
MINUS : '-' ;
MULT : '*' ;
DIV : '/' ;
MOD : '%' ;
IDIV : '\\' ;
POW : '^' ;
AMP : '&' ;
NOT : '!' ;

LPAREN : '(' ;
RPAREN : ')' ;
LBRACE : '{' ;
RBRACE : '}' ;
COMMA : ',' ;

FUNC : [a-zA-Z_] [a-zA-Z0-9_]* '(' ;
DCVAL : NAME '.' NAME '.' NAME ;
CVAL : NAME '.' NAME ;
VAR : NAME ;
// An attribute or a field by its number: @12, #12.
ATTR : '@' DIGIT+ ;
FIELD : '#' DIGIT+ ;

NUM : DIGIT+ ('.' DIGIT*)? EXPONENT? | '.' DIGIT+ EXPONENT? ;
STR : '"' ~["\r\n]* '"' ;

WS : [ \t\r\n]+ -> skip ;

// A name escapes a dot or a hyphen inside it with an apostrophe: Ship'.To, first'-name.
fragment NAME : [a-zA-Z_] ([a-zA-Z0-9_] | '\'' [.\-])* ;
fragment DIGIT : [0-9] ;
fragment EXPONENT : [eE] [+\-]? DIGIT+ ;
