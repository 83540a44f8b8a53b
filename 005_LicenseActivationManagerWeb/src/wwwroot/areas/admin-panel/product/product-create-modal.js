// Modal form of ProductController.Create.
$(function () {
    LAM.modalForm('#product-create-modal', {
        load: '/AdminPanel/Product/Create',
        submit: '/AdminPanel/Product/Create',
        table: PRODUCT_TABLE
    });
});
